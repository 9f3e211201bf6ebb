/*
 * Shows one employee's details (name, class, rank, five final stats, hobby count and stamina) and
 * sends its buttons to the work toggle, education or rank-up, hobby, wardrobe and reset flows.
 * Init must run once first, to bind the buttons and set up the four sub-popups with this popup as
 * their parent. Show then stores the SSIF record in data, which Refresh, Update and every click
 * handler read. Server calls go through NetworkManager with a Del_ callback that updates local
 * state and then redraws. The shared m_SawonContent display is moved between the info area and the
 * wardrobe area.
 */
using UnityEngine;
using System.Collections.Generic;
using Data;
using System.Linq;

public class SawonInfoPopup : Popup
{
	//! 기본 위젯들
	public UILabel lb_SawonInfo = null;
	public UILabel lb_Work = null; //백수 Or 근무
	public UILabel lb_RankUp = null;
	public UILabel lb_Hobbit = null; //취미
	public UILabel lb_Wardrobe = null; //옷
	public UILabel lb_Stat = null;
	public UILabel lb_Name = null;
	public UILabel lb_Class = null;
	public UILabel lb_Rank = null;
	public UILabel lb_CharDesc = null;
	public UILabel lb_HobbyCount = null;
	public UILabel lb_Stat_HP = null;
	public UILabel lb_HP = null;
	public UILabel lb_SawonReset = null;
	public UISprite sp_HpBar = null;

	public GameObject btn_Close = null;
	public GameObject btn_Work = null;
	public GameObject btn_RankUp = null;
	public GameObject btn_Hobbit = null;
	public GameObject btn_Wardrobe = null;
	public GameObject btn_Reset = null;
	
	/// <summary>
	/// Quest markers. Refresh changes one only when QuestManager.li_Noti contains it; otherwise it
	/// stays as Init left it, hidden.
	/// </summary>
	public GameObject go_Noti_RankUp = null;
	public GameObject go_Noti_Hobbit = null;
	public GameObject go_Noti_Wardrobe = null;

	/// <summary>
	/// Sprite of the work button, cached in Init so RefreshWorkButton can swap its image to match
	/// the equip state.
	/// </summary>
	UISprite sp_Work = null;

	//! 하위 팝업들
	public EducationPopup pop_Education = null;
	public RankUpPopup pop_RankUp = null;
	public HobbySelectPopup pop_HobbySelected = null;
	public WardrobePopup pop_Wardrobe = null;

	//! 사원 컨텐츠
	public SawonContent m_SawonContent = null;

	//! 스탯 텍스트 클래스
	[System.Serializable]
	public class StatSet
	{
		public UILabel Name = null;
		public UILabel Value = null;
		public GameObject PlusPos = null;
	}
	//! 스탯 텍스트의 이름
	public enum StatName
	{
		PlanSpeed,
		PlanPower,
		SaleSpeed,
		SalePower,
		NightPower,
	}
	/// <summary>
	/// Indexed by StatName cast to int, so the list set in the inspector needs at least five
	/// entries in the enum's order, or Init and Refresh throw.
	/// </summary>
	public List<StatSet> li_Stat = new List<StatSet>();

	/// <summary>
	/// Employee on display. Only Show replaces it, and Del_ResetSawon changes its fields in place.
	/// </summary>
	SSIF data = null;
	/// <summary>
	/// Floating stat texts spawned by ShowTextAnim. Show destroys and clears them, so texts from
	/// one employee never remain when another is shown.
	/// </summary>
	List<GameObject> li_Text = new List<GameObject> { };

	public GameObject go_TextAnim = null;

	public Transform tr_InfoPopup = null;
	public Transform tr_Wardrobe = null;
	public UILabel lb_ResetCost = null;

	/// <summary>
	/// Set on each Show call; decides whether Hide reopens the office employee UI.
	/// </summary>
	bool ShowSawonUI = false;

	//! 표시하고 있는 사원의 데이터
	public SSIF getData() { return data; }

	/// <summary>
	/// Reused buffer, reset and overwritten on every Start_StatUpAnimation call.
	/// </summary>
	SWST AddStat = new SWST();

	public void Init()
	{
		UIEventListener.Get(btn_Close).onClick = Onclick;
		UIEventListener.Get(btn_Work).onClick = Onclick;
		UIEventListener.Get(btn_RankUp).onClick = Onclick;
		UIEventListener.Get(btn_Hobbit).onClick = Onclick;
		UIEventListener.Get(btn_Wardrobe).onClick = Onclick;
		UIEventListener.Get(btn_Reset).onClick = Onclick;

		sp_Work = btn_Work.GetComponent<UISprite>();

		lb_SawonInfo.text = TableDataManager.Instance.GetLocalizeText(63);
		lb_Hobbit.text = TableDataManager.Instance.GetLocalizeText(66);
		lb_Wardrobe.text = TableDataManager.Instance.GetLocalizeText(67);
		lb_Stat.text = TableDataManager.Instance.GetLocalizeText(69);
		lb_Stat_HP.text = TableDataManager.Instance.GetLocalizeText(33);

		lb_CharDesc.text = TableDataManager.Instance.GetLocalizeText(428);

		lb_SawonReset.text = TableDataManager.Instance.GetLocalizeText(458);

		// Shown price matches the 300 cash checked in Onclick and passed as -300 in
		// Del_ResetSawon; change all three together.
		lb_ResetCost.text = 300.ToString();

		li_Stat[(int)StatName.PlanSpeed].Name.text = TableDataManager.Instance.GetLocalizeText(29);
		li_Stat[(int)StatName.PlanPower].Name.text = TableDataManager.Instance.GetLocalizeText(31);
		li_Stat[(int)StatName.SaleSpeed].Name.text = TableDataManager.Instance.GetLocalizeText(32);
		li_Stat[(int)StatName.SalePower].Name.text = TableDataManager.Instance.GetLocalizeText(223);
		li_Stat[(int)StatName.NightPower].Name.text = TableDataManager.Instance.GetLocalizeText(30);

		pop_Education.Init(this);
		pop_RankUp.Init(this);
		pop_HobbySelected.Init(this);
		pop_Wardrobe.Init(this);

		pop_Education.Hide();
		pop_RankUp.Hide();
		pop_HobbySelected.Hide();
		pop_Wardrobe.Hide();

		go_Noti_RankUp.SetActive(false);
		go_Noti_Hobbit.SetActive(false);
		go_Noti_Wardrobe.SetActive(false);
	}

	/// <summary>
	/// Redraws everything derived from data and returns at once when no employee is set. Passing
	/// false keeps the current character model, which the stat animation and reset paths do.
	/// </summary>
	public void Refresh(bool isRemakeSawon = true)
	{
		if (data == null)
			return;

		lb_Name.text = TableDataManager.Instance.GetLocalizeText(data.SawonTable.nameLI);
		lb_Class.text = Singleton<OfficeUI>.Instance.productMakeUI.GetSawonClassName(data.SawonTable);
		lb_Rank.text = Singleton<OfficeUI>.Instance.productMakeUI.GetSawonRankName(data);

		CheckIsButtonActive();
		RefreshWorkButton();

		// The cap of 100 shown here is the same limit Onclick enforces before it opens the hobby
		// popup.
		lb_HobbyCount.text = data.HobbyCount.ToString() + "/" + 100.ToString();

		li_Stat[(int)StatName.PlanSpeed].Value.text = data.GetFinalStat().A_Plan.ToString();
		li_Stat[(int)StatName.PlanPower].Value.text = data.GetFinalStat().B_Product.ToString();
		li_Stat[(int)StatName.SaleSpeed].Value.text = data.GetFinalStat().C_Social.ToString();
		li_Stat[(int)StatName.SalePower].Value.text = data.GetFinalStat().D_Sale.ToString();
		li_Stat[(int)StatName.NightPower].Value.text = data.GetFinalStat().E_Night.ToString();

		if (isRemakeSawon)
			m_SawonContent.ReMakeSawon(data);

		// Puts the character display back under the info area, undoing the move made when the
		// wardrobe button was pressed.
		SetParentTransform(tr_InfoPopup);

		// A tracked marker is shown when isQuestSawon returns this employee's table id, and hidden
		// otherwise.
		if (QuestManager.Instance.li_Noti.Exists(r => r == go_Noti_RankUp))
		{
			if (QuestManager.Instance.isQuestSawon() == data.SawonTable.id)
				go_Noti_RankUp.SetActive(true);
			else
				go_Noti_RankUp.SetActive(false);
		}

		if (QuestManager.Instance.li_Noti.Exists(r => r == go_Noti_Hobbit))
		{
			if (QuestManager.Instance.isQuestSawon() == data.SawonTable.id)
				go_Noti_Hobbit.SetActive(true);
			else
				go_Noti_Hobbit.SetActive(false);
		}

		if (QuestManager.Instance.li_Noti.Exists(r => r == go_Noti_Wardrobe))
		{
			if (QuestManager.Instance.isQuestSawon() == data.SawonTable.id)
				go_Noti_Wardrobe.SetActive(true);
			else
				go_Noti_Wardrobe.SetActive(false);
		}
	}

	/// <summary>
	/// Redraws stamina every frame. For example, Stamina 30 and max 120 give a fill of 0.25 and the
	/// text "30/120". The float cast keeps the division fractional.
	/// </summary>
	void Update()
	{
		sp_HpBar.fillAmount = (float)data.Stamina / data.GetMaxStamina();
		lb_HP.text = data.Stamina.ToString() + "/" + data.GetMaxStamina();
	}

	/// <summary>
	/// Switches to a new employee: closes any open sub-popup, destroys leftover stat texts, shows
	/// the base popup, then runs a full Refresh that also remakes the character.
	/// </summary>
	public void Show(SSIF _data, bool _ShowSawonUI = true)
	{
		ShowSawonUI = _ShowSawonUI;

		data = _data;

		pop_Education.Hide();
		pop_RankUp.Hide();
		pop_HobbySelected.Hide();
		pop_Wardrobe.Hide();

		for (int i = 0; i < li_Text.Count; i++)
		{
			if (li_Text[i] == null)
				continue;

			// DestroyImmediate removes the text before Refresh runs; entries already destroyed
			// compare equal to null in Unity and are skipped above.
			DestroyImmediate(li_Text[i]);
		}

		li_Text.Clear();

		base.Show();

		Refresh();
	}

	/// <summary>
	/// Acts only while active, so a second Hide call does not reopen the office employee UI again.
	/// </summary>
	public override void Hide()
	{
		if (gameObject.activeSelf)
		{
			base.Hide();
			if (ShowSawonUI)
				Singleton<OfficeUI>.Instance.ShowSawonUI();
		}
	}

	public void Onclick(GameObject go)
	{
		if (btn_Close == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
		else if (btn_Work == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);

			// Equip state changes only through the server; the button is redrawn in the callback,
			// not here.
			if (data.m_isEquip)
			{
				// Refuses to unequip when List_Sawon holds a single entry.
				if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Count == 1)
				{
					Singleton<PopupManager>.Instance.pop_Warning.Show(302, 303);
					return;
				}

				Singleton<NetworkManager>.Instance.Req_Sawon_Update_Equip(data.id, false, Del_UnEquipSawon);
			}
			else 
			{
				//! 사무실 최대 인원
				if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.MaxSawon <= Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Count)
				{
					// Reached when List_Sawon already holds MaxSawon entries; for example,
					// MaxSawon 5 with 5 entries shows this warning.
					Singleton<PopupManager>.Instance.pop_Warning.Show(300, 301);
					return;
				}

				Singleton<NetworkManager>.Instance.Req_Sawon_Update_Equip(data.id, true, Del_EquipSawon);
			}
		}
		else if (btn_RankUp == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);

			// Education is open while YearCnt is below the rank's cost count. For example, with 3
			// costs, YearCnt 1 or 2 opens education and 3 moves to rank-up, except at Sajang.
			// CheckIsButtonActive uses the same test for the label.
			if (data.YearCnt < TableDataManager.Instance.m_EducationCost[data.Rank].cost.Count)
			{
				pop_Education.Show(data);
			}
			else
			{
				if (data.Rank == eRank.Sajang)
				{
					Singleton<PopupManager>.Instance.pop_Warning.Show(95, 96);
					return;
				}

				pop_RankUp.Show(data);
			}
		}
		else if (btn_Hobbit == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);

			//! 갯수 다 채웠으면
			if (data.HobbyCount >= 100)
			{
				Singleton<PopupManager>.Instance.pop_Warning.Show(255, 256);
				return;
			}

			pop_HobbySelected.Show(data);
		}
		else if (btn_Wardrobe == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);

			pop_Wardrobe.Show(data);
			// The character display moves into the wardrobe area; the next Refresh moves it back.
			SetParentTransform(tr_Wardrobe);
		}
		else if (btn_Reset == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);

			// Interns cannot be reset. Otherwise the player needs 300 cash, and confirming the
			// use-goods popup calls Req_ResetSawon.
			if (data.Rank == eRank.Intern)
			{
				Singleton<PopupManager>.Instance.pop_Warning.Show(432, 431);
				return;
			}

			if (!Singleton<CompanyManager>.Instance.CheckGoods(GoodsType.Cash, 300L))
				return;

			Singleton<PopupManager>.Instance.pop_UseGoods.Show(GoodsType.Cash, 429, 430, 300, Req_ResetSawon);
		}
	}

	/// <summary>
	/// Refund worked out in Req_ResetSawon and applied in Del_ResetSawon. It lives in a field
	/// because the server callback takes no arguments.
	/// </summary>
	long ResetBonus = 0;
	/// <summary>
	/// Adds up past spending before asking the server to reset. For each rank below the current one
	/// (relying on eRank rising from Intern), it adds education steps 1 to count-1 plus that rank's
	/// rank-up cost. For the current rank it adds steps 1 to YearCnt-1, then hobby costs 0 to
	/// HobbyCount-1. Example: one rank above Intern, YearCnt 3, Intern cost list of 3 gives Intern
	/// steps 1–2, Intern rank-up, current steps 1–2.
	/// </summary>
	void Req_ResetSawon()
	{
		ResetBonus = 0;

		long EduPay = 0;
		for (eRank tempRank = eRank.Intern; tempRank < data.Rank; tempRank++)
		{
			var costList = TableDataManager.Instance.m_EducationCost[tempRank].cost;
			for (int i = 0; i < costList.Count - 1; i++)
				EduPay += pop_Education.GetEducationCost(tempRank, i + 1);

			EduPay += pop_RankUp.GetRankUpCost(tempRank);
		}

		for (int i = 0; i < data.YearCnt - 1; ++i)
		{
			EduPay += pop_Education.GetEducationCost(data.Rank, i + 1);
		}

		long HobbyPay = 0;
		for (int i = 0; i < data.HobbyCount; i++)
			HobbyPay += pop_HobbySelected.hobbyPopup.GetHobbyCost(i);

		ResetBonus = EduPay + HobbyPay;

		Singleton<NetworkManager>.Instance.Req_SawonReset(data.id, Del_ResetSawon);
	}

	/// <summary>
	/// Runs after server confirmation. It returns the employee to Intern with YearCnt 1, no hobbies
	/// and the table's base stats, re-seats any placed Sawon with the same id, passes ResetBonus
	/// and -300 to AddGoods, shows a confirmation and redraws without remaking the character.
	/// </summary>
	void Del_ResetSawon()
	{
		data.Rank = eRank.Intern;
		data.YearCnt = 1;
		data.HobbyCount = 0;
		data.Swst.Copy(data.SawonTable.SawonStat);

		Sawon tempResetSawon = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Find(r => r.m_SSIF.id == data.id);
		if (tempResetSawon != null)
			tempResetSawon.SetDesk();

		Singleton<CompanyManager>.Instance.AddGoods(ResetBonus, -300, 0, 0, false);
		Singleton<PopupManager>.Instance.pop_Check.Show(438);
		Refresh(false);
	}

	//! 사원 계급, 교육/승급 버튼 응용
	void CheckIsButtonActive()
	{
		//! 교육 가능 횟수
		if (data.YearCnt < TableDataManager.Instance.m_EducationCost[data.Rank].cost.Count)
		{
			lb_RankUp.text = TableDataManager.Instance.GetLocalizeText(64); //! 교육
		}
		else
		{
			lb_RankUp.text = TableDataManager.Instance.GetLocalizeText(65); //! 정식 사원
		}
	}

	/// <summary>
	/// Refreshes the values first so the labels already show the new totals, then copies the change
	/// field by field into AddStat and spawns one text per changed stat.
	/// </summary>
	public void Start_StatUpAnimation(SWST _addStat)
	{
		Refresh(false);

		AddStat.Init();

		AddStat.A_Plan = _addStat.A_Plan;
		AddStat.B_Product = _addStat.B_Product;
		AddStat.C_Social = _addStat.C_Social;
		AddStat.D_Sale = _addStat.D_Sale;
		AddStat.E_Night = _addStat.E_Night;

		ShowTextAnim(StatName.PlanSpeed, AddStat.A_Plan);
		ShowTextAnim(StatName.PlanPower, AddStat.B_Product);
		ShowTextAnim(StatName.SaleSpeed, AddStat.C_Social);
		ShowTextAnim(StatName.SalePower, AddStat.D_Sale);
		ShowTextAnim(StatName.NightPower, AddStat.E_Night);
	}

	/// <summary>
	/// The parameter hides the AddStat field. Zero spawns nothing. A positive value gets "+" and a
	/// sound. A negative value is negated, so -3 shows "-3" with the extra SetText flag and no
	/// sound. Every spawned text goes into li_Text so Show can destroy it.
	/// </summary>
	void ShowTextAnim(StatName statNum, int AddStat)
	{
		if (AddStat > 0)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Score_up);
			GameObject resultPrefab = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_TextAnim, li_Stat[(int)statNum].PlusPos);
			resultPrefab.GetComponent<AnimationText>().SetText("+" + AddStat.ToString());

			li_Text.Add(resultPrefab);
		}
		else if (AddStat < 0)
		{
			AddStat *= -1;
			GameObject resultPrefab = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_TextAnim, li_Stat[(int)statNum].PlusPos);
			resultPrefab.GetComponent<AnimationText>().SetText("-" + AddStat.ToString(), true);

			li_Text.Add(resultPrefab);
		}
	}

	/// <summary>
	/// After reparenting, local position and scale are reset so the display sits at the new
	/// parent's origin at unit size.
	/// </summary>
	public void SetParentTransform(Transform parent)
	{
		m_SawonContent.gameObject.transform.parent = parent;
		m_SawonContent.gameObject.transform.localPosition = Vector3.zero;
		m_SawonContent.gameObject.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Called from Refresh and from both equip callbacks, so the label and sprite follow m_isEquip
	/// after each server reply.
	/// </summary>
	void RefreshWorkButton()
	{
		if (data.m_isEquip)
		{
			lb_Work.text = TableDataManager.Instance.GetLocalizeText(298);
			sp_Work.spriteName = "Button_12";
		}
		else
		{
			lb_Work.text = TableDataManager.Instance.GetLocalizeText(299);
			sp_Work.spriteName = "Button_14";
		}
	}

	/// <summary>
	/// MainManager applies the placement first; the button and the GNB are redrawn afterwards from
	/// the updated state.
	/// </summary>
	void Del_EquipSawon()
	{
		MainManager.Instance.EquipSawon(data);

		RefreshWorkButton();
		Singleton<MainUI>.Instance.Refresh_GNB();
	}

	void Del_UnEquipSawon()
	{
		MainManager.Instance.UnEquipSawon(data);

		RefreshWorkButton();
		Singleton<MainUI>.Instance.Refresh_GNB();
	}
}
