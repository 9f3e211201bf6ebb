/*
 * Runs the tutorial as a step machine over TutorialStep, with four sequences (Basic, Office, MnA,
 * SalePlace) picked from the company's saved TutoPrograss. StartTutorial sets currentStep to a
 * sequence's Start step, and ShowCurrentStep sets up that step through TutorialUI (button copy,
 * blockers, panels) and TutorialText (dialogue and face). Advancing goes through NextStep, which
 * is called by TutorialText after finished dialogue, by TutorialUI's blocker click, by
 * CheckTutorialButton when the highlighted button is pressed, and by the Wait coroutine. Each End
 * step sets progress to None and saves it, after which NextStep no longer moves.
 */
using UnityEngine;
using System.Collections;

public class TutorialManager : Singleton<TutorialManager> {

	/// <summary>
	/// All four sequences share one ordered list, and NextStep advances by adding 1 to the value,
	/// so each sequence's steps must stay contiguous and in play order; inserting a step shifts
	/// every later number. Say steps show dialogue, Click steps highlight a button, Preview steps
	/// open an explanation panel, and Wait steps set up no button or dialogue of their own.
	/// </summary>
	public enum TutorialStep{
		None							= -1,				
		StartBasic						= 0,              
		Basic_Say_1						= 1,             
		Basic_Click_Develop				= 2,             
		Basic_Say_2						= 3,             
		Basic_Click_Type				= 4,             
		Basic_Say_3						= 5,             
		Basic_Click_Item				= 6,             
		Basic_Say_4						= 7,             
		Basic_Preview_MaterialSelect	= 8,			 
		Basic_Say_5						= 9,			 
		Basic_Click_PutMaterial			= 10,            
		Basic_Click_MaterialSelect_Next	= 11,           
		Basic_Say_6						= 12,             
		Basic_Click_Man					= 13,            
		Basic_Wait_StartPlan			= 14,			 
		Basic_Preview_HowPlan			= 15,			 
		Basic_Wait_EndPlan				= 16,			 
		Basic_Wait_PlanResultEnd		= 17,			 
		Basic_Say_7						= 18,            
		Basic_Click_SellStart			= 19,            
		Basic_Wait_StartSell			= 20,			 
		Basic_Preview_HowSell			= 21,			 
		Basic_Wait_EndSell				= 22,			 
		Basic_Wait_SellResultEnd		= 23,			 
		Basic_Say_8						= 24,             
		Basic_Click_EndSell				= 25,         
		EndBasic						= 26,           
		StartOffice						= 27,            
		Office_Say_1					= 28,            
		Office_Click_Dispose			= 29,            
		Office_Click_OfficeUp			= 30,            
		Office_Click_OfficeUp_Confirm	= 31,            
		Office_Wait_EndOfficeUp			= 32,			 
		Office_Click_ResultConfirm		= 33,            
		Office_Say_2					= 34,             
		EndOffice						= 35,          
		StartMnA						= 36,           
		MnA_Say_1						= 37,             
		MnA_Click_MnA					= 38,            
		MnA_Wait						= 39,			 
		MnA_Say_2						= 40,			 
		MnA_Say_3						= 41,			 
		MnA_Say_4						= 42,			 
		MnA_Say_5						= 43,			 
		EndMnA							= 44,           
		StartSalePlace					= 45,			
		SalePlace_Say_1					= 46,			
		SalePlace_Click_Dispose			= 47,			
		SalePlace_Click_SalePlace		= 48,			
		SalePlace_Click_Buy				= 49,			
		SalePlace_Click_Confirm			= 50,			
		SalePlace_Say_2					= 51,			
		EndSalePlace					= 52,			

	}

	public TutorialUI Tutorial_UI;
	public TutorialText Tutorial_Text;

	/// <summary>
	/// Original target of the current Click step; CheckTutorialButton compares presses against it
	/// by reference, not against the copy TutorialUI makes.
	/// </summary>
	private GameObject currentButton;
	/// <summary>
	/// Stays None until StartTutorial picks a sequence; ShowCurrentStep does nothing for None.
	/// </summary>
	public TutorialStep currentStep = TutorialStep.None;

	/// <summary>
	/// Hides both the overlay and the dialogue box, so no tutorial UI is visible until a step shows
	/// it.
	/// </summary>
	public void Init()
	{
		Tutorial_UI.Hide();
		Tutorial_Text.Hide();
	}

	/// <summary>
	/// Picks the sequence from the saved progress and jumps to its Start step. Office and SalePlace
	/// are cancelled for good (progress set to None and saved) unless the office is still LV1 or
	/// exactly one sale place is owned; e.g. a company with 2 sale places skips the SalePlace
	/// tutorial. If no branch matches, such as with None, nothing starts and currentStep is left as
	/// it was.
	/// </summary>
	public void StartTutorial()
	{
		if(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TutoPrograss == TutorialPrograss.Basic)
		{
			currentStep = TutorialStep.StartBasic;
			ShowCurrentStep ();
		}
		else if(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TutoPrograss == TutorialPrograss.Office)
		{
			if(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Office != eOffice.LV1){
				SetTutorialProgress(TutorialPrograss.None);
				return;
			}
			currentStep = TutorialStep.StartOffice;
			ShowCurrentStep ();
		}
		else if(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TutoPrograss == TutorialPrograss.SalePlace)
		{
			if(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_SalePlace.Count != 1){
				SetTutorialProgress(TutorialPrograss.None);
				return;
			}
			currentStep = TutorialStep.StartSalePlace;
			ShowCurrentStep ();
		}
		else if(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TutoPrograss == TutorialPrograss.MnA)
		{
			currentStep = TutorialStep.StartMnA;
			ShowCurrentStep ();
		}
	}

	/// <summary>
	/// Only sets up currentStep; it advances by itself just in the Start steps, which do their
	/// preparation and call NextStep at once, so the first step the player sees is the Say_1 that
	/// follows.
	/// </summary>
	public void ShowCurrentStep()
	{
		switch(currentStep)
		{
			case TutorialStep.None:
				break;
			case TutorialStep.StartBasic:
				NextStep ();
				break;
			case TutorialStep.Basic_Say_1:
				// Show turns on the dark background and resets the blockers; the number is a
				// localization key that TutorialText.Show looks up, and the dialogue box calls
				// NextStep itself once the player taps past the finished text.
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10000);
				Tutorial_Text.SetFace (TutorialFace.Normal_Serious);
				break;
			case TutorialStep.Basic_Click_Develop:
				currentButton = Singleton<OfficeUI>.Instance.btn_Product;
				Tutorial_UI.ShowButton (currentButton);
				break;
			case TutorialStep.Basic_Say_2:
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10001);
				Tutorial_Text.SetFace (TutorialFace.EyesOpen);
				break;
			case TutorialStep.Basic_Click_Type:
				// followTarget is true here, so the copy gets a CopyTransform initialised with
				// this list button's transform.
				currentButton = Singleton<OfficeUI>.Instance.productMakeUI.Plan_Type.li_Contents[0].btn_This;
				Tutorial_UI.ShowButton (currentButton,true);
				break;
			case TutorialStep.Basic_Say_3:
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10002);
				Tutorial_Text.SetFace (TutorialFace.EyesOpen_Serious);
				break;
			case TutorialStep.Basic_Click_Item:
				currentButton = Singleton<OfficeUI>.Instance.productMakeUI.Plan_Item.li_Contents[0].btn_This;
				Tutorial_UI.ShowButton (currentButton);
				break;
			case TutorialStep.Basic_Say_4:
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10003);
				Tutorial_Text.SetFace (TutorialFace.Normal);
				break;
			case TutorialStep.Basic_Preview_MaterialSelect:
				// Nothing here registers a button or text, so this step moves on only when
				// NextStep is called from outside this class.
				Tutorial_UI.Show();
				Tutorial_UI.Direct_SelectMaterial.Show();
				break;
			case TutorialStep.Basic_Say_5:
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10004);
				Tutorial_Text.SetFace (TutorialFace.Normal);
				break;
			case TutorialStep.Basic_Click_PutMaterial:
				// Direct_InputMaterial is shown here and hidden in the next step, so these two
				// steps must stay adjacent.
				Tutorial_UI.Direct_InputMaterial.Show();
				currentButton = Singleton<OfficeUI>.Instance.productMakeUI.Production_MaterialSelect.btn_Input;
				Tutorial_UI.ShowButton (currentButton);
				break;
			case TutorialStep.Basic_Click_MaterialSelect_Next:
				Tutorial_UI.Direct_InputMaterial.Hide();
				currentButton = Singleton<OfficeUI>.Instance.productMakeUI.Production_MaterialSelect.btn_Confirm;
				Tutorial_UI.ShowButton (currentButton);
				break;
			case TutorialStep.Basic_Say_6:
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10005);
				Tutorial_Text.SetFace (TutorialFace.Normal_Serious);
				break;
			case TutorialStep.Basic_Click_Man:
				currentButton = Singleton<OfficeUI>.Instance.productMakeUI.Plan_TargetSelect.li_Contents[0].btn_This;
				Tutorial_UI.ShowButton (currentButton);
				break;
			case TutorialStep.Basic_Wait_StartPlan:
				// Hides the whole overlay so the game screen can be used; as with the other Wait
				// steps, the advance comes from a NextStep call outside this class.
				Tutorial_UI.Hide ();
				break;
			case TutorialStep.Basic_Preview_HowPlan:
				Tutorial_UI.Show ();
				Tutorial_UI.pop_PlanInfoMationUI.Show ();
				break;
			case TutorialStep.Basic_Wait_EndPlan:
				Tutorial_UI.pop_PlanInfoMationUI.Hide ();
				Tutorial_UI.Hide ();
				break;
			case TutorialStep.Basic_Wait_PlanResultEnd:
				// Show turns the dark background on and OffBlackBG turns it off again at once,
				// leaving the overlay active over an undimmed screen.
				Tutorial_UI.Show ();
				Tutorial_UI.OffBlackBG ();
				break;
			case TutorialStep.Basic_Say_7:
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10006);
				Tutorial_Text.SetFace (TutorialFace.EyesOpen_Smile_Serious);
				break;
			case TutorialStep.Basic_Click_SellStart:
				currentButton = Singleton<OfficeUI>.Instance.productMakeUI.Plan_Result.btn_Start;
				Tutorial_UI.ShowButton (currentButton);
				break;
			case TutorialStep.Basic_Wait_StartSell:
				Tutorial_UI.Hide ();
				break;
			case TutorialStep.Basic_Preview_HowSell:
				Tutorial_UI.Show ();
				Tutorial_UI.pop_SellInfoMationUI.Show ();
				break;
			case TutorialStep.Basic_Wait_EndSell:
				Tutorial_UI.pop_SellInfoMationUI.Hide ();
				Tutorial_UI.Hide ();
				break;
			case TutorialStep.Basic_Wait_SellResultEnd:
				Tutorial_UI.Show ();
				Tutorial_UI.OffBlackBG ();
				break;
			case TutorialStep.Basic_Say_8:
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10007);
				Tutorial_Text.SetFace (TutorialFace.EyesOpen_Smile);
				break;
			case TutorialStep.Basic_Click_EndSell:
				currentButton = Singleton<OfficeUI>.Instance.productMakeUI.Sell_Result.btn_Confirm;
				Tutorial_UI.ShowButton (currentButton);
				break;
			case TutorialStep.EndBasic:
				Tutorial_UI.Hide ();
				// Progress is cleared and saved before the popups, so isTutorial is false from
				// here on, any later NextStep is ignored and currentStep stays at EndBasic.
				SetTutorialProgress (TutorialPrograss.None);
				Singleton<PopupManager>.Instance.pop_Check.Show (10008);
				Singleton<GameEventManager>.Instance.ShowMoveNoticePopup();
				break;
			case TutorialStep.StartOffice:
				// The Office and MnA Start steps both call RePlaning on the product screen before
				// their first dialogue.
				Singleton<OfficeUI>.Instance.productMakeUI.RePlaning();
				NextStep ();
				break;
			case TutorialStep.Office_Say_1:
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10009);
				Tutorial_Text.SetFace (TutorialFace.Normal_Serious);
				break;
			case TutorialStep.Office_Click_Dispose:
				currentButton = Singleton<OfficeUI>.Instance.btn_Disposition;
				Tutorial_UI.ShowButton (currentButton);
				break;
			case TutorialStep.Office_Click_OfficeUp:
				currentButton = Singleton<OfficeUI>.Instance.dispositionUI.btn_OfficeUp;
				Tutorial_UI.ShowButton (currentButton,true);
				break;
			case TutorialStep.Office_Click_OfficeUp_Confirm:
				// SalePlace_Click_Buy highlights the same confirm button of pop_BuyOffice.
				currentButton = Singleton<PopupManager>.Instance.pop_BuyOffice.btn_Confirm;
				Tutorial_UI.ShowButton (currentButton);
				break;
			case TutorialStep.Office_Wait_EndOfficeUp:
				Tutorial_UI.Show ();
				Tutorial_UI.OffBlackBG ();
				break;
			case TutorialStep.Office_Click_ResultConfirm:
				currentButton = Singleton<OfficeUI>.Instance.Popup_OfficeUp.btn_Confirm;
				Tutorial_UI.ShowButton (currentButton);
				break;
			case TutorialStep.Office_Say_2:
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10010);
				Tutorial_Text.SetFace (TutorialFace.Normal_Serious);
				break;
			case TutorialStep.EndOffice:
				Tutorial_UI.Hide ();
				SetTutorialProgress (TutorialPrograss.None);
				Singleton<OfficeUI>.Instance.dispositionUI.Hide ();
				// ShowReviewURL is handed to the yes/no popup as its callback.
				Singleton<PopupManager>.Instance.pop_YesNo.Show (396, 398, ShowReviewURL);
				break;
			case TutorialStep.StartMnA:
				Singleton<OfficeUI>.Instance.productMakeUI.RePlaning();
				NextStep ();
				break;
			case TutorialStep.MnA_Say_1:
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10012);
				Tutorial_Text.SetFace (TutorialFace.EyesOpen_Smile_Serious);
				break;
			case TutorialStep.MnA_Click_MnA:
				currentButton = Singleton<MainUI>.Instance.btn_Friend;
				Tutorial_UI.ShowButton (currentButton);
				break;
			case TutorialStep.MnA_Wait:
				Tutorial_UI.Show ();
				Tutorial_UI.OffBlackBG ();
				// The only step that advances itself: the coroutine waits 1 second of scaled game
				// time, then calls NextStep to reach MnA_Say_2.
				StartCoroutine (Wait(1f));
				break;
			case TutorialStep.MnA_Say_2:
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10013);
				Tutorial_Text.SetFace (TutorialFace.EyesOpen_Smile);
				break;
			case TutorialStep.MnA_Say_3:
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10014);
				Tutorial_Text.SetFace (TutorialFace.Normal_Serious);
				break;
			case TutorialStep.MnA_Say_4:
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10015);
				Tutorial_Text.SetFace (TutorialFace.EyesOpen_Serious);
				break;
			case TutorialStep.MnA_Say_5:
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10016);
				Tutorial_Text.SetFace (TutorialFace.EyesOpen_Smile);
				break;
			case TutorialStep.EndMnA:
				Tutorial_UI.Hide ();
				SetTutorialProgress (TutorialPrograss.None);
				Singleton<PopupManager>.Instance.pop_Check.Show (10017);
				break;
			case TutorialStep.StartSalePlace:
				// The staff screen and the check popup are closed first; the same check popup's
				// confirm button is highlighted later in SalePlace_Click_Confirm.
				Singleton<OfficeUI>.Instance.sawonUI.Hide();
				Singleton<PopupManager>.Instance.pop_Check.Hide();
				NextStep ();
				break;
			case TutorialStep.SalePlace_Say_1:
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10018);
				Tutorial_Text.SetFace (TutorialFace.Normal_Serious);
				break;
			case TutorialStep.SalePlace_Click_Dispose:
				currentButton = Singleton<OfficeUI>.Instance.btn_Disposition;
				Tutorial_UI.ShowButton (currentButton);
				break;
			case TutorialStep.SalePlace_Click_SalePlace:
				currentButton = Singleton<OfficeUI>.Instance.dispositionUI.btn_SPUp;
				Tutorial_UI.ShowButton (currentButton,true);
				break;
			case TutorialStep.SalePlace_Click_Buy:
				currentButton = Singleton<PopupManager>.Instance.pop_BuyOffice.btn_Confirm;
				Tutorial_UI.ShowButton (currentButton);
				break;
			case TutorialStep.SalePlace_Click_Confirm:
				currentButton = Singleton<PopupManager>.Instance.pop_Check.btn_Confirm;
				Tutorial_UI.ShowButton (currentButton);
				break;
			case TutorialStep.SalePlace_Say_2:
				Tutorial_UI.Show ();
				Tutorial_Text.Show (10019);
				Tutorial_Text.SetFace (TutorialFace.EyesOpen_Smile);
				break;
			case TutorialStep.EndSalePlace:
				Tutorial_UI.Hide ();
				SetTutorialProgress (TutorialPrograss.None);
				Singleton<PopupManager>.Instance.pop_Check.Show (10020);
				break;
		}
	}

	IEnumerator Wait(float time)
	{
		yield return new WaitForSeconds (time);
		// Goes through the isTutorial check in NextStep, so if progress was cleared during the
		// delay nothing happens.
		NextStep ();
	}

	/// <summary>
	/// Game buttons report their presses here; only the object stored by the last Click step
	/// advances the tutorial, and any other object is ignored.
	/// </summary>
	public void CheckTutorialButton(GameObject go)
	{
		if (currentButton == go) {
			NextStep ();
		}
	}

	/// <summary>
	/// Does nothing once progress is None. Otherwise it removes the previous step's button copy and
	/// arrow, steps to the next enum value, e.g. Basic_Click_Develop (2) to Basic_Say_2 (3), and
	/// sets that step up. A Start step calls back in here from ShowCurrentStep, so that call nests
	/// one level.
	/// </summary>
	public void NextStep()
	{
		if (isTutorial ()) {
			Tutorial_UI.DestoryCopy ();
			currentStep = currentStep + 1;
			ShowCurrentStep ();
		}
	}

	public bool isTutorial()
	{
		if(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TutoPrograss != TutorialPrograss.None)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Stores the value on the local company info first, then sends that stored value as an int
	/// through NetworkManager; used both to finish a sequence and to cancel one in StartTutorial.
	/// </summary>
	public void SetTutorialProgress(TutorialPrograss _value){
		Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TutoPrograss = _value;
		Singleton<NetworkManager>.Instance.Req_Company_Put_Tutorial ((int)Singleton<CompanyManager>.Instance.m_MyCompanyInfo.TutoPrograss);
	}

	/// <summary>
	/// Callback for the EndOffice yes/no popup; opens a fixed address through Application.OpenURL.
	/// </summary>
	void ShowReviewURL()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.officegame");
	}
}
