/*
 * Runs a screen with three panels (battle, main contract, subcontract) and picks competition
 * opponents. Init wires the three buttons to one click handler, initializes the panels and leaves
 * the screen hidden, and Show refreshes the current contractor and opens the battle panel.
 * Opponent matching asks the network for battle data, then in the callback draws random entries
 * from the company's battle list until one passes a filter and stores it in MatchingTarget. One
 * callback opens the start panel and the other flags a random event, while GetMatching_LocalTable
 * builds an opponent from the local event table instead.
 */
using UnityEngine;
public class MnAUI : Singleton<MnAUI> {
	public UILabel			lb_Battle, lb_MainCont, lb_SubCont;
	public UnityEngine.GameObject		btn_Battle, btn_MainCont, btn_SubCont;

	public MnA_Battle		BattleUI;
	public MnA_Main			MainContUI;
	public MnA_Sub			SubContUI;
	public MnA_BattleStart	MnAStart;

	/// <summary>
	/// Starts as an empty Contractor so it is non-null before any successful match.
	/// </summary>
	public Contractor	MatchingTarget = new Contractor();

	public MnAUI() {}

	public void Init()
	{
		// The object is switched on while the panels initialize and switched off again at the end,
		// so after Init the screen stays hidden until Show.
		gameObject.SetActive(true);
		Singleton<MnAUI>.Instance.gameObject.SetActive(true);

		lb_Battle.text = Singleton<TableDataManager>.Instance.GetLocalizeText(259); //"업체 경쟁";
		lb_MainCont.text = Singleton<TableDataManager>.Instance.GetLocalizeText(260); // "주 계약";
		lb_SubCont.text = Singleton<TableDataManager>.Instance.GetLocalizeText(261); // "하도급 계약";

		UIEventListener.Get(btn_Battle).onClick		= this.Onclick;
		UIEventListener.Get(btn_MainCont).onClick	= this.Onclick;
		UIEventListener.Get(btn_SubCont).onClick	= this.Onclick;

		BattleUI.Init();
		MainContUI.Init();
		SubContUI.Init();

		gameObject.SetActive(false);
	}

	public void Show()
	{
		Refresh();
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Refresh()
	{
		Singleton<CompanyManager>.Instance.SetCurrentContractor();
		OnBattleUI();
	}

	/// <summary>
	/// The shared handler compares the sender with each button, and an object matching none of them
	/// does nothing.
	/// </summary>
	public void Onclick(UnityEngine.GameObject go)
	{
		if(go == btn_Battle)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_003);
			OnBattleUI();
		}
		else if(go == btn_MainCont){
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_003);
			OnMainContUI();
		}
		else if(go == btn_SubCont){
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_003);

			OnSubContUI();
		}
	}

	void OnBattleUI()
	{
		BattleUI.Show();
		MainContUI.Hide();
		SubContUI.Hide();
	}

	void OnMainContUI()
	{
		BattleUI.Hide();
		MainContUI.Show();
		SubContUI.Hide();
	}

	void OnSubContUI()
	{
		BattleUI.Hide();
		MainContUI.Hide();
		SubContUI.Show();
	}

	///////////////////////////////////////////////////
	/// 경쟁상대자 타입 정의
	///
	///	1. 로봇
	///	2. 다른 회사
	///
	public void GetMatching()
	{
		Singleton<NetworkManager>.Instance.Req_MnA_Battle_Get(Del_Matching_Start);
	}

	/// <summary>
	/// A candidate must have lower sales than our Rank_SalePrice, a different name from our
	/// company, and no entry in either contract list. With Rank_SalePrice 500, an entry with sales
	/// 600 is rejected. Draws are with replacement, so the same entry can come up again.
	/// </summary>
	bool GetMatchingTarget() 
	{
		System.Collections.Generic.List<Contractor> BattleInfo = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.li_BattleInfo;

		if(BattleInfo.Count == 0)
		{
			Singleton<PopupManager>.Instance.pop_Warning.Show(403, 404); // 상대가 없습니다!
			return false;  
		}

		int Loopcount = 0;
		int rand =0;

	 	while(true)
		{
			++Loopcount;

			rand = UnityEngine.Random.Range(0, BattleInfo.Count);

			if(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Rank_SalePrice > BattleInfo[rand].sales &&
				Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Company_Name != BattleInfo[rand].name &&
				false == Singleton<CompanyManager>.Instance.m_MyCompanyInfo.li_MainCont.Exists(r => r.name == BattleInfo[rand].name) &&
				false == Singleton<CompanyManager>.Instance.m_MyCompanyInfo.li_SubCont.Exists(r => r.name == BattleInfo[rand].name) )
			{
				break;
			}

			// Loopcount is raised before this check, so the warning appears on the 5001st failing
			// draw.
			if(Loopcount > 5000)
			{
				Singleton<PopupManager>.Instance.pop_Warning.Show(403, 404);
				return false;  
			}
		}

		MatchingTarget = BattleInfo[rand];

		return true; 
	}

	void Del_Matching_Start()
	{
		// Runs after the battle data request returns, and the start panel opens only if a target
		// passed the filter.
		if(GetMatchingTarget())
		{
			MnAStart.Show();
		}
	}

	///////////////////
	/// 이벤트에서 풀 상대 가져오기.
	/// 

	bool GetMatchingTarget_Instance() 
	{
		System.Collections.Generic.List<Contractor> BattleInfo = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.li_BattleInfo;

		if(BattleInfo.Count == 0)
		{
			return false;  
		}

		int Loopcount = 0;
		int rand =0;

	 	while(true)
		{
			++Loopcount;

			rand = UnityEngine.Random.Range(0, BattleInfo.Count);

			if(Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Rank_SalePrice > BattleInfo[rand].sales &&
				BattleInfo[rand].name != Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Company_Name &&
				false == Singleton<CompanyManager>.Instance.m_MyCompanyInfo.li_MainCont.Exists(r => r.name == BattleInfo[rand].name) &&
				false == Singleton<CompanyManager>.Instance.m_MyCompanyInfo.li_SubCont.Exists(r => r.name == BattleInfo[rand].name) )
			{
				break;
			}

			if(Loopcount > 5000)
			{
				return false;
			}
		}

		MatchingTarget = BattleInfo[rand];
		MatchingTarget.type = 1;
		return true; 
	}

	// 이벤트에서 쓸 랜덤매칭 딜리게이션
	void Del_RandomMatching()	
	{
		if(GetMatchingTarget_Instance())
		{
			// Only a successful match sets the event flag and asks the event manager to recheck
			// its button.
			Singleton<GameEventManager>.Instance.isRandomMnA = true;
			Singleton<GameEventManager>.Instance.CheckEventButton();
		}
	}

	public void MatchingRandom()
	{
		Singleton<NetworkManager>.Instance.Req_MnA_Battle_Get(Del_RandomMatching);
	}

	#region 업체 경쟁 이벤트평가
	public Contractor GetMatching_LocalTable()
	{
		int Rnd = 0;
		Contractor MainContraRes;
		Contractor SubContraRes;
		Contractor Enemy	= new Contractor();

		int WhileCount = 0;

		while(true)
		{
			Rnd = UnityEngine.Random.Range(0, Singleton<TableDataManager>.Instance.m_Event_CompanyData.Count);

			// Contract names are compared with the table's raw name, but the enemy is given the
			// localized name from nameLI.
			MainContraRes = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.li_MainCont.Find(r => r.name == Singleton<TableDataManager>.Instance.m_Event_CompanyData[Rnd].name);
			SubContraRes = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.li_SubCont.Find(r => r.name == Singleton<TableDataManager>.Instance.m_Event_CompanyData[Rnd].name);

			if(MainContraRes == null && SubContraRes == null)
			{
				Enemy.name = Singleton<TableDataManager>.Instance.GetLocalizeText(Singleton<TableDataManager>.Instance.m_Event_CompanyData[Rnd].nameLI);
				break;
			}
			
			// WhileCount grows only on failed draws, so the generated fallback name is used after
			// 201 misses.
			++WhileCount;

			if(WhileCount > 200)
			{
				Debug.Log("WhileCount 초과!!!");

				Enemy.name = "XXXXX"+UnityEngine.Random.Range(0, 9999999);
				break;
			}
		}

		Enemy.grade	= 1;
		Enemy.level = 13;
		// The integer Range excludes its upper bound, so sales fall between 100 and 199.
		Enemy.sales = UnityEngine.Random.Range(100, 200);

		return Enemy; 
	}
	#endregion
}
