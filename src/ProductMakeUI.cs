/*
 * Drives a multi-step product popup whose current step is stored in
 * CM.m_MyCompanyInfo.productStep. ShowCurrentStep reads that value and shows the matching
 * planning, production, selling or end sub-panel, and ChangeStep writes a new step and then does
 * the same. The canHide flag is set per step and decides whether Hide really closes the popup or
 * hands over to HideSelect, which may step back or offer a gold-paid cancel that resets through
 * RePlaning. After a sale, an event-gold request leads to a rank upload and then to ShowResult.
 * The score methods add matching, material and plan scores into a star grade, and that grade
 * scales the product price.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ProductMakeUI : Popup
{
	/// <summary>
	/// Both managers are cached only in Init, and almost every other method dereferences them, so
	/// Init must run before Show, Hide or any score method.
	/// </summary>
	CompanyManager CM;
	TableDataManager TDM;

	//기획UI
	public Work_StartUI Plan_Start;
	public TypeSelectPopup Plan_Type;
	public ItemSelectPopup Plan_Item;
	public Plan_TargetSelectUI Plan_TargetSelect;
	public Plan_ProjectNameUI Plan_ProjectName;
	public Plan_ResultUI Plan_Result;

	//생산UI
	public Production_MaterialSelectUI Production_MaterialSelect;

	//판매UI
	public Sell_SelectPlaceUI Sell_SelectPlace;
	public Work_StartUI Sell_Start;
	public Sell_ResultUI Sell_Result;

	//최종제품UI
	public EndProduct End_Product;

	//인수합병 결과UI
	public MnA_Result MnA_ResultUI;

	/// <summary>
	/// When false, Hide does not close the popup but shows a check popup or runs HideSelect.
	/// ShowCurrentStep sets it to true on the steps that leave the popup (type select, planning,
	/// selling) and to false on the locked ones.
	/// </summary>
	public bool canHide = true;

	//초기화
	public void Init()
	{
		// The object is activated for setup and deactivated again at the end, so the popup starts
		// hidden whatever its state in the scene.
		if (gameObject.activeSelf == false)
		{
			gameObject.SetActive(true);
		}
		CM = CompanyManager.Instance;
		TDM = TableDataManager.Instance;

		Plan_Start.Init(StartUI_State.Plan);
		Plan_Type.Init();
		Plan_Item.Init();
		Plan_TargetSelect.Init();
		Plan_ProjectName.Init();
		Plan_Result.Init();

		Production_MaterialSelect.Init();

		Sell_SelectPlace.Init();
		Sell_Start.Init(StartUI_State.Sell);
		Sell_Result.Init();

		MnA_ResultUI.Init();

		canHide = false;

		CM.m_MyCompanyInfo.ResetData();

		gameObject.SetActive(false);
	}
	public void Refresh()
	{
		Plan_Start.Hide();
		Plan_Type.Hide();
		Plan_Item.Hide();
		Plan_TargetSelect.Hide();
		Plan_ProjectName.Hide();
		Plan_Result.Hide();

		Production_MaterialSelect.Hide();

		Sell_SelectPlace.Hide();
		Sell_Start.Hide();
		Sell_Result.Hide();

		MnA_ResultUI.Hide();

		End_Product.Hide();
	}
	public override void Show()
	{
		// Every sub-panel is hidden first, so only the one chosen by ShowCurrentStep stays
		// visible.
		Refresh();
		base.Show();
		ShowCurrentStep();
	}
	public override void Hide()
	{
		// Calling Hide on a popup that is already inactive does nothing, so no prompt appears for
		// a closed popup.
		if(gameObject.activeSelf == false)
		{
			return;
		}
		if (!canHide)
		{
            // While the popup is locked, M&A and union-sale states only show a check popup and
            // leave it open; every other state lets HideSelect decide by step.
            if (CM.m_MyCompanyInfo.isMnA)
            {
                PopupManager.Instance.pop_Check.Show(185);
            }
            else if (CM.m_MyCompanyInfo.isUnionSales)
            {
                PopupManager.Instance.pop_Check.Show(443);
            }
            else
            {
                HideSelect();
            }
		}
		else
		{
			// This branch is the only one in Hide that actually closes the popup; the office tabs
			// are refreshed before the base hide.
			OfficeUI.Instance.Refresh(OfficeTabType.None);
			base.Hide();
		}
	}

	private void HideSelect()
    {
        // Steps that only break keep the popup open with no prompt, so the close request is
        // ignored there.
        switch (CM.m_MyCompanyInfo.productStep)
        {
            case ProductStep.Plan_TypeSelect:
            case ProductStep.Plan_Start:
            case ProductStep.Plan_Planing:
            {
                break;
    		}
            case ProductStep.Plan_ItemSelect:
            {
                // This steps back to the enum value declared just before Plan_ItemSelect and
                // re-shows it, so it depends on the declaration order of ProductStep.
                CM.m_MyCompanyInfo.productStep--;
                Show();
                break;
             }
            case ProductStep.Plan_TargetSelect:
            case ProductStep.Plan_ProjectName:
            case ProductStep.Plan_Result:
            {
                // Offers to cancel the plan for SelectItem.cancelCost gold; confirming calls
                // CheckRePlaning, which charges the gold and resets.
                PopupManager.Instance.pop_UseGoods.Show(
                    GoodsType.Gold, 182, 183,
                    CM.m_MyCompanyInfo.SelectItem.cancelCost,
                    CheckRePlaning);
                break;
            }
            case ProductStep.Production_MaterialSelect:
            {
                // The cancel offer is made only while the material hint is not shown.
                if (Production_MaterialSelect.isShowHint == false)
                {
                    PopupManager.Instance.pop_UseGoods.Show(
                    GoodsType.Gold, 182, 183,
                    CM.m_MyCompanyInfo.SelectItem.cancelCost,
                    CheckRePlaning);
                }
                break;
            }
            case ProductStep.Sell_Start:
            case ProductStep.Sell_Selling:
            {
                break;
            }
            case ProductStep.Sell_SelectPlace:
            {
                    // Cancelling is offered only when the place panel reports isCanClose.
                    if (Sell_SelectPlace.isCanClose)
                    {
                    PopupManager.Instance.pop_UseGoods.Show(
                        GoodsType.Gold, 182, 183,
                        CM.m_MyCompanyInfo.SelectItem.cancelCost,
                        CheckRePlaning);
                    }
                break;
            }
            default: break;
        }
    }

	//제품개발단계 변경
	public void ChangeStep(ProductStep Step)
	{
        // Uses base.Show instead of this.Show, so Refresh is not run before the new step is shown.
        base.Show();
        CM.m_MyCompanyInfo.productStep = Step;
        ShowCurrentStep();
	}

    /// <summary>
    /// Applies the same lock as entering Plan_ItemSelect (canHide false, NewRecord(false),
    /// isRandomMnA false) and also calls GetEventGold(false).
    /// </summary>
    public void SetUnionSales()
    {
        canHide = false;
        CM.GetEventGold(false);
        OfficeUI.Instance.NewRecord(false);
        GameEventManager.Instance.isRandomMnA = false;
    }

	//제품개발 단계에 따른 UI선택
	public void ShowCurrentStep()
	{
		switch (CM.m_MyCompanyInfo.productStep)
		{
			case ProductStep.Plan_TypeSelect:
				
					canHide = true;
					CM.GetEventGold(false);
				
				Plan_Type.Show();
				break;
			case ProductStep.Plan_ItemSelect:
                // Choosing an item locks the popup, so from here on Hide goes through HideSelect.
                canHide = false;
				OfficeUI.Instance.NewRecord(false);
				GameEventManager.Instance.isRandomMnA = false;
				Plan_Item.Show();
				break;
			case ProductStep.Plan_TargetSelect:
				Plan_TargetSelect.Show();
				break;
            case ProductStep.Production_MaterialSelect:
                Production_MaterialSelect.Show();
                break;
            case ProductStep.Plan_ProjectName:
                // Redirects to Plan_Start. The return keeps the trailing CheckEventButton and
                // UIStepProcess from running twice, because the nested ChangeStep already runs
                // them.
                ChangeStep(ProductStep.Plan_Start);
                return;
			case ProductStep.Plan_Start:
				Plan_Start.Show();

				MainUI.Instance.SetInfomationUI(1);
				SkillButtonManager.Instance.Show(true);
				OfficeUI.Instance.BlockAllButton(true);
				MainUI.Instance.BlockAllButton(true);
				GameEventManager.Instance.SetPlanEvent();
				break;
			// canHide is set before Hide so that the Hide call on OfficeUI's productMakeUI closes
			// the popup instead of prompting.
			case ProductStep.Plan_Planing:
				SoundManager.Instance.ChangeBGM(SoundType.BGM_007);
				canHide = true;
				OfficeUI.Instance.productMakeUI.Hide();
				break;
			case ProductStep.Plan_Result:
				CM.GetEventGold(false);

				MainUI.Instance.SetInfomationUI(0);
				canHide = false;
				SoundManager.Instance.ChangeBGM(SoundType.BGM_001);
                // Normal game speed is restored before the result panel appears.
                Time.timeScale = 1f;
				Plan_Result.Show();

				SkillButtonManager.Instance.Hide();
				OfficeUI.Instance.BlockAllButton(false);
				MainUI.Instance.BlockAllButton(false);
                break;
			case ProductStep.Sell_SelectPlace:
				// Picks the place whose index is one less than the number of sale places; for
				// example, 3 entries give TDM.m_SellPlace[2]. List_SalePlace must not be empty
				// here.
				CM.m_MyCompanyInfo.SelectPlace = TDM.m_SellPlace[CM.m_MyCompanyInfo.List_SalePlace.Count - 1];
				ChangeStep(ProductStep.Sell_Start);
				return;
			case ProductStep.Sell_Start:
				Sell_Start.Show();
				MainUI.Instance.SetInfomationUI(2);
				SkillButtonManager.Instance.Show(false);
				OfficeUI.Instance.BlockAllButton(true);
				MainUI.Instance.BlockAllButton(true);
				break;
			case ProductStep.Sell_Selling:
				// Chooses the music by place id; an id not listed keeps the current BGM.
				switch (CM.m_MyCompanyInfo.SelectPlace.id)
				{
					case 1720001: SoundManager.Instance.ChangeBGM(SoundType.BGM_002); break;
					case 1720002: SoundManager.Instance.ChangeBGM(SoundType.Subway); break;
					case 1720003: SoundManager.Instance.ChangeBGM(SoundType.Market); break;
					case 1720004: SoundManager.Instance.ChangeBGM(SoundType.Street); break;
					case 1720005: SoundManager.Instance.ChangeBGM(SoundType.SportCenter); break;
					case 1720006: SoundManager.Instance.ChangeBGM(SoundType.Airport); break;
					case 1720007: SoundManager.Instance.ChangeBGM(SoundType.China); break;
					default: break;
				}
				canHide = true;
				OfficeUI.Instance.productMakeUI.Hide();
				break;
			case ProductStep.Sell_Result:
				canHide = false;
				SoundManager.Instance.ChangeBGM(SoundType.BGM_001);
                Time.timeScale = 1f;
				SkillButtonManager.Instance.Hide();

                Debug.Log("판매완료 이벤트 골드 Send");
                // The callback is assigned before GetEventGold(true) so it is already in place
                // when NetworkManager invokes del_BYGD. The result panel is not shown here but
                // later, through Del_EventGoldGet and then ShowResult.
                NetworkManager.Instance.del_BYGD = Del_EventGoldGet;
                CM.GetEventGold(true);
				break;
			case ProductStep.EndProduct:
                MainUI.Instance.SetInfomationUI(0);
				End_Product.Show();
				break;
			default: break;
		}
        // Runs for every step that breaks out of the switch; the steps that redirect have already
        // run it inside their nested call.
        GameEventManager.Instance.CheckEventButton();
        MainManager.Instance.UIStepProcess(CM.m_MyCompanyInfo.productStep);
	}

    void Del_EventGoldGet()
    {
        // Req_Rank_Put receives 1 for a union sale and 0 otherwise, with ShowResult passed as its
        // completion callback.
        GPGS_Manager.Instance.ReportScore(CM.m_MyCompanyInfo.TotalSales);
        if (CM.m_MyCompanyInfo.isUnionSales)
        {
            Singleton<NetworkManager>.Instance.Req_Rank_Put(CM.m_MyCompanyInfo.TotalSales, 1, ShowResult);
        }
        else
        {

            Singleton<NetworkManager>.Instance.Req_Rank_Put(CM.m_MyCompanyInfo.TotalSales, 0, ShowResult);
        }
    }

    void ShowResult()
    {
        OfficeUI.Instance.m_sellcnt++;
        // Full-screen ad shows on every second sale once ProductLevel is at least 6.
        if ((Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel >= 6) && (OfficeUI.Instance.m_sellcnt % 2 == 0))
        {
            AdMob_Manager.AdMob_FullAd_Show();
        }

        // An M&A sale shows the M&A result and leaves isUnionSales untouched; any other sale
        // clears isUnionSales and shows the normal sell result.
        if (CM.m_MyCompanyInfo.isMnA)
        {
            MnA_ResultUI.Show();
			MainUI.Instance.BlockAllButton_MnAEnd();
        }
        else
        {
            CM.m_MyCompanyInfo.isUnionSales = false;
            Sell_Result.Show();
            MainUI.Instance.BlockAllButton(false);
        }

        OfficeUI.Instance.BlockAllButton(false);

        // With M&A open (level 12) and its Start allowed (a free contract slot, a rank), a rival is drawn
        // against the rank just put; the event button offers the battle at the next choice of type.
        if (CM.m_MyCompanyInfo.ProductLevel >= 12)
        {
            CM.SetCurrentContractor();
            if (CM.GetMnA_MainCount() < CM.m_MyCompanyInfo.MainContMax && CM.GetMnA_SubOpenEmptyCount() > 0 && CM.m_MyCompanyInfo.My_Rank != 0)
                Singleton<MnAUI>.Instance.MatchingRandom();
        }
    }

    void CheckRePlaning()
    {
        // When CheckGoods fails, nothing is charged and the plan is kept; otherwise the cost is
        // deducted as a negative AddGoods before the reset.
        if (!CM.CheckGoods(GoodsType.Gold, CM.m_MyCompanyInfo.SelectItem.cancelCost))
        {
            return;
        }
        CM.AddGoods(GoodsType.Gold, -CM.m_MyCompanyInfo.SelectItem.cancelCost, false);
        RePlaning();
        PopupManager.Instance.pop_Check.Show(184);
    }

	public void RePlaning()
	{

		// ChangeStep(Plan_TypeSelect) sets canHide to true, and base.Hide then closes the popup
		// directly, bypassing the override's checks.
		CM.m_MyCompanyInfo.ResetData();
        ChangeStep(ProductStep.Plan_TypeSelect);
        OfficeUI.Instance.Refresh(OfficeTabType.None);
		base.Hide();
	}

	/// <summary>
	/// Returns one star per count; a count of 0 or less gives an empty string.
	/// </summary>
	public string GetStarText(int _Count)
	{
		string finalText = string.Empty;
		for (int i = 0; i < _Count; i++)
		{
			finalText += "★";
		}
		return finalText;
	}
	public int GetMatchingScore()
	{
		// The target's offset from the first target id selects the score; for example, an id two
		// above the first gives matchingScore[2]. This assumes target ids are contiguous.
		int i = CM.m_MyCompanyInfo.SelectTarget.id - TDM.m_SellTarget[0].id;

		return CM.m_MyCompanyInfo.SelectItem.matchingScore[i];
	}
	//총 투입 X 개발가치
	public int GetPlanScore()
	{
		// The plan score is capped at 600. For example, PlanScore 300 against devScore 1000 gives
		// 0.3 × 600 = 180. A devScore of zero returns 600 before the division whenever PlanScore
		// is non-negative.
		int planScore = CM.m_MyCompanyInfo.PlanScore;

		if(CM.m_MyCompanyInfo.SelectItem.devScore <= planScore)
		{
			return 600;
		}
		float value = 1.0f * planScore / CM.m_MyCompanyInfo.SelectItem.devScore;
		planScore = (int)(value * 600);
		return planScore;
	}
	//수량 점수
	public int GetMatAmountScore()
	{
		// Differences of 0 or 1 count as exact; others cost 3 points each. For example, 10
		// selected and 15 actual give 5 × 3 = 15, a score of 985, and 295 returned. The score is
		// stored in MatScore unscaled, so the value returned lies between 30 and 300.
		int selectMatAmout = CM.m_MyCompanyInfo.SelectMatAmount_1;
		int actorMatAmout = CM.GetSelectMaterialValue();
		//수량 차이 계산
		int differenceVal = Math.Abs(actorMatAmout - selectMatAmout);
		//오차를 0.2로 잡앗으니 +- 1인경우는 0으로 처리
		if (differenceVal < 2)
			differenceVal = 0;
		//오차 y = abs(선정수량 - 배우재료) * 3 (최대 1,000)
		differenceVal *= 3;
		if (differenceVal >= 1000)
			differenceVal = 1000;
		//수량점수 ( 1000 - 오차 )
		int score = 1000 - differenceVal;
		// The floor of 100 applies once the difference reaches 300 or more, which keeps the lowest
		// returned value at 30.
		if (score <= 100)
			score = 100;
		CM.m_MyCompanyInfo.MatScore = score;
		return (int)(score * 0.3f);
	}
	//최종 기획 점수
	public int GetPlanStarCount()
	{
		// Adds the matching score, up to 300 for material and up to 600 for the plan. For example,
		// a total of 820 falls under 950 and gives 4 stars. The total and the grade are both
		// stored on m_MyCompanyInfo.
		int score = GetMatchingScore() + GetMatAmountScore() + GetPlanScore();
		CM.m_MyCompanyInfo.PlanGradeScore = score;
		int starCount = 0;
		if (score < 200)
		{
			starCount = 1;
		}
		else if (score < 500)
		{
			starCount = 2;
		}
		else if (score < 750)
		{
			starCount = 3;
		}
		else if (score < 950)
		{
			starCount = 4;
		}
		else if (score < 994)
		{
			starCount = 5;
		}
		else
		{
			starCount = 6;
		}
		CM.m_MyCompanyInfo.PlanGrade = starCount;

		return CM.m_MyCompanyInfo.PlanGrade;
	}

	//한개 제품 가격 (기획 점수 배율 값 적용)
	public int GetOneProductPrice()
	{
		// Called for its side effect of updating PlanGrade, which GetStarValue reads. The star
		// value is per-mille: 1200 and a buyGold of 500 give 1.2 × 500 = 600. A failed lookup
		// returns -1, which makes the price negative.
		GetPlanStarCount();
		float starValue = GetStarValue() * 0.001f;
		return (int)(CM.m_MyCompanyInfo.SelectItem.buyGold * starValue);
	}

	//별 갯수에 따른 값 반환
	public int GetStarValue()
	{
		// Looks up the row whose id equals the current star count.
		StarValue starValue = TDM.m_StarValue.Find(r => r.id == CM.m_MyCompanyInfo.PlanGrade);
		if (starValue == null)
		{
			Debug.LogError("별 갯수에 따른 배율 값 참조 실패");
			return -1;
		}
		return starValue.value;
	}

	public int GetMakeValue()
	{
		TypeTitleInfo titleInfo = CM.GetTypeTitleInfo(CM.m_MyCompanyInfo.SelectType.id);
		// Bonus is a per-mille discount; for example, buyGold 1000 and Bonus 150 give a makeValue
		// of 150, so 850 is returned.
		int makeValue = (int)(CM.m_MyCompanyInfo.SelectItem.buyGold * (titleInfo.Bonus / 1000f)); 
		return CM.m_MyCompanyInfo.SelectItem.buyGold - makeValue;
	}

    //플래닝 결과 UI에서 별이미지와 결과 텍스트 설정
	public string GetPlanStarText()
	{
		// Reads the stored PlanGrade, so GetPlanStarCount must have run first to bring it up to
		// date.
		return GetStarText(CM.m_MyCompanyInfo.PlanGrade);
	}

    //사원 정보 == 사원 ~ 적용
    public string GetSawonClassName(SawonData data)
    {
        // The Class value is cast and used directly as a localisation text id.
        return TDM.GetLocalizeText((int)data.Class);
    }
    public string GetSawonRankName(SSIF data)
    {
        // data.Rank indexes m_EducationCost, and the rank name, YearCnt and text 121 are joined
        // with spaces.
        return string.Format("{0} {1} {2}", TDM.GetLocalizeText(TDM.m_EducationCost[data.Rank].nameLI), data.YearCnt.ToString(), TDM.GetLocalizeText(121));
    }

}
