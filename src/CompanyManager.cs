/*
 * Keeps the player's company state in one serializable CompanyInfo object and wraps it in a
 * singleton manager with lookups, score updates, currency checks and reward helpers. Planning and
 * selling fill the plan and sell fields, Calc_AllScore adds points according to productStep, and
 * SaveSalesRecord compares the finished run with the stored record before sending an update to
 * NetworkManager. UpdateAutoSales pays a share of each record's sales into AutoStackGold on a
 * timer. Values are persisted through SecurityPlayerPrefs under keys that start with KeyPrefix, so
 * KeyPrefix must be set before any load or save. Most methods also reach other singletons
 * (OfficeUI, MainUI, TableDataManager), which must already exist.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The shared instance comes from Singleton&lt;CompanyManager&gt;, and all company state lives in
/// m_MyCompanyInfo.
/// </summary>
public class CompanyManager : Singleton<CompanyManager>
{
	/// <summary>
	/// Holds the data plus small methods that change it. Several of these methods refresh OfficeUI
	/// or MainUI directly, so they fail outside a scene that has those objects.
	/// </summary>
	[System.Serializable]
	public class CompanyInfo
	{
		//네트워크
		public bool m_FirstGame = true;

		public int Server_AppCode = 1;
		public string Server_AppVersion = string.Empty;
		/// <summary>
		/// Every SecurityPlayerPrefs key written in this file starts with this prefix. For example,
		/// prefix "p" and item 7 give the timer key "p7Time".
		/// </summary>
		public string KeyPrefix = string.Empty;
		public string KK;//세션키
		// --------

		//게임 정보

		public long Money;//머니
		public int Cash;//캐쉬

		public int Key;//열쇠
		public int UnionPoint;//조합포인트

		public long Reword_Money;
		public int Reword_Cash;
		public int Rework_Upoint;

		public long EnterpriseValue;//기업규모성장치

		public string Company_Email;
		public string Company_Name;

		public int ProductLevel;
		public int Day;//게임 날짜

		/// <summary>
		/// One sales record per product item. Lookups use Find by itemId, so only the first record
		/// for an item is compared or timed.
		/// </summary>
		public System.Collections.Generic.List<SalesInfo> List_SalesInfo = new System.Collections.Generic.List<SalesInfo>();
		public int EventGold;
		
		/// <summary>
		/// GetOfficeGrade maps LV1 to LV6 onto 1 to 6; any other value counts as 0.
		/// </summary>
		public eOffice Office;
		/// <summary>
		/// Used as a row index into TableDataManager.m_CompanyGrade. CheckGradeUp never raises it
		/// past the last row.
		/// </summary>
		public byte CompanyGrade;

		public int OfficeEnterpriseValue;
		public int PrevRank;

		public int RankIndex;

		/// <summary>
		/// MainContMax and SubContMax, set by SetCurrentContractor, are the limits for these lists.
		/// </summary>
		public List<Contractor> li_MainCont = new List<Contractor>();
		public List<Contractor> li_SubCont = new List<Contractor>();

		public List<Contractor> li_BattleInfo = new List<Contractor>();

		public List<SSIF> List_SawonInfo = new List<SSIF>();

		//진행을 방해하는 오브젝트
		public List<Item_Object> List_Object = new List<Item_Object>();

		//보유한 판매처
		public List<int> List_SalePlace = new List<int>();

		//오토 돈
		public long AutoStackGold;

		public List<AutoInfo> List_Auto = new List<AutoInfo>();

		//진행도
		public TutorialPrograss TutoPrograss = TutorialPrograss.None;

		//퀘스트
		public int TaskOriginID;
		public int TaskParam;
		public int RepeatCount { get { return ProductLevel; } }//반복 퀘스트 레벨: 제품 레벨

		//인벤토리
		public List<InvenInfo> List_InvenInfo = new System.Collections.Generic.List<InvenInfo>();

		public List<string> List_Notice = new List<string>();

		//원재료 평가
		public Dictionary<int, int> Dic_MaterialValue = new Dictionary<int, int>();
		/// <summary>
		/// Weekly reroll flag, mirrored in prefs. -1 means never stored, 0 means values were just
		/// rerolled, and 1 means a non-Monday load has armed the next Monday reroll.
		/// </summary>
		public int isResetMaterialValue;

		public List<Sawon> List_Sawon = new List<Sawon>();

		public List<RankInfo> List_Rank = new List<RankInfo>();
		public List<RankInfo> List_MnARank = new List<RankInfo>();

		public UnionSaleInfo UnionInfo = new UnionSaleInfo();
		public bool isUnionSales;
		public bool isUnionReword;


		#region 기획

		/// <summary>
		/// Chooses what Calc_AllScore adds points to.
		/// </summary>
		public ProductStep productStep;
		public int PlanEndTime;
		public ProductType SelectType;
		/// <summary>
		/// ResetPlanData does not clear this. Material names, material value and star lookups keep
		/// using the last selection.
		/// </summary>
		public ProductItem SelectItem;
		public SellTarget SelectTarget;
		public string SelectProjectName;
		public int PlanTime;

		//기획 요소
		public int PlanGrade;
		public int PlanGradeScore;
		public int PlanScore;

		public int SelectMatAmount_1;
		public int MatScore;
		#endregion

		#region 판매준비

		public SellPlace SelectPlace;
		public int SellingTime;
		public int SellEndTime;
		public int SaleCount;
		/// <summary>
		/// ResetSellData leaves this untouched. SaveSalesRecord copies it into the new record.
		/// </summary>
		public long TotalSales;
		
		public long SaleGold;
		public long MakeGold;//원재료 딱 1000만으로 했을때
		public int ThiefGold;//도둑맞은 금액
		public int SellPlaceGold;
		public bool bThief = false;


		#endregion

		#region M&A

		//최대 인원
		public int MaxSawon;

		public int MainContMax;
		public int SubContMax;

		public bool isMnA;
		/// <summary>
		/// Sets the flag and the M&amp;A progress object together, so the UI always follows isMnA.
		/// </summary>
		public void MnA_State(bool isStart)
		{
			isMnA = isStart;
			Singleton<OfficeUI>.Instance.MnAPrograss.SetActive(isStart);
		}

		#endregion

		#region 랭킹

		public int My_Rank;
		public int My_MnARank;

		public int Week_Win;
		public int Win;
		public int Lose;
		public long Rank_SalePrice;

		#endregion

		#region 초기화
		/// <summary>
		/// Moves back to type selection, then clears both phases. ResetPlanData also resets the
		/// material selection UI, so OfficeUI must exist.
		/// </summary>
		public void ResetData()
		{
			productStep = ProductStep.Plan_TypeSelect;
			ResetPlanData();
			ResetSellData();
		}

		public void ResetPlanData()
		{
			// Both phase timers restart at 30.
			PlanEndTime = 30;
			SelectType = null;
			SelectTarget = null;
			SelectProjectName = string.Empty;
			PlanTime = 0;
			PlanGrade = 0;
			PlanGradeScore = 0;
			PlanScore = 0;
			SelectMatAmount_1 = 0;
			MatScore = 0;
			Singleton<OfficeUI>.Instance.productMakeUI.Production_MaterialSelect.Reset();
		}

		public void ResetSellData()
		{
			SellEndTime = 30;
			SaleGold = 0;
			MakeGold = 0;
			ThiefGold = 0;
			SellPlaceGold = 0;
			SelectPlace = null;
			SellingTime = 0;
			SaleCount = 0;

			ThiefGold = 0;
			bThief = false;
		}
		#endregion

		/// <summary>
		/// Advances every record's timer by one on each call. When a timer reaches its endTime it
		/// goes back to 0 and adds 10% of that record's sales to AutoStackGold.
		/// </summary>
		public void UpdateAutoSales()
		{
			//오토 계산
			for(int i = 0; i < List_SalesInfo.Count; i++)
			{				
				List_SalesInfo[i].time++;
				
				if(List_SalesInfo[i].time >= List_SalesInfo[i].endTime)
				{
					List_SalesInfo[i].time = 0;
					
					// The share is computed in float and truncated. For example, sales 12345 give
					// 1234.5, which becomes 1234.
					AutoStackGold += (long)(List_SalesInfo[i].sales * 0.1f);
					string stackGoldKey = KeyPrefix + "AutoStackGold";
					// Saved as soon as it grows, so a payout is not lost before the next full
					// save.
					SecurityPlayerPrefs.SetLong(stackGoldKey, AutoStackGold);
				}
			}

			// The ranking timer and stack display are refreshed only while the sales panel is
			// visible.
			if(Singleton<OfficeUI>.Instance.rankingUI.go_MySales.activeSelf)
			{
				Singleton<OfficeUI>.Instance.rankingUI.Refresh_Timer();	
				Singleton<OfficeUI>.Instance.rankingUI.RefreshStackGold();
			}

			// Timers are saved in full whenever PlayTime is a multiple of 60, including 0.
			if(GameEventManager.Instance.PlayTime % 60 == 0)
			{
				SaveAutoData();
			}
		}

		/// <summary>
		/// Linear scan for the highest sales. List_SalesInfo must hold at least one record, since
		/// index 0 seeds the maximum. The strict &lt; keeps the earliest of equal values.
		/// </summary>
		public SalesInfo GetHighScore()
		{
			SalesInfo Score = List_SalesInfo[0];
		
			for(int i = 1; i < List_SalesInfo.Count; i++)
			{
				if(Score.sales < List_SalesInfo[i].sales)
				{
					Score = List_SalesInfo[i];	
				}
			}

			return Score;
		}
		SalesInfo now;
		/// <summary>
		/// Builds a record from the finished run and sends it to the server only where it beats the
		/// stored one, field by field. If nothing improves, nothing is sent.
		/// </summary>
		public void SaveSalesRecord()
		{
			now = new SalesInfo();
			now.itemId = SelectItem.id;
			now.grade = PlanGrade;
					
			now.sales_count = SaleCount;
			now.sales = TotalSales;
			now.time = 0;	
			now.endTime = SelectItem.autoTime;

			// Any earlier record for the same product is what the new result is compared against.
			SalesInfo dataGrade = List_SalesInfo.Find(r=>r.itemId == SelectItem.id);
			
			if(dataGrade != null)
			{
				// Both grade and sales improved, so the new values are sent and each achievement
				// grows by the grade gain. For example, stored grade 2 and new grade 4 add 2.
				if(dataGrade.grade < now.grade && dataGrade.sales < now.sales)
				{
					Singleton<NetworkManager>.Instance.Req_Product_Update(now.itemId,
					                                  now.grade,
					                                  now.sales,
					                                  now.sales_count,
					                                  Del_AddSaleInfo);

					string[] achieveID = GPGS_Manager.Instance.GetAchieveID(SelectItem.productType_id);
					for(int i = 0; i < achieveID.Length; i++)
					{
						GPGS_Manager.Instance.IncrementAchieve(achieveID[i], now.grade - dataGrade.grade);
					}
				}
				else if(dataGrade.grade < now.grade)
				{
					// Only the grade improved, so the old sales and count are kept. For example,
					// stored (grade 2, sales 500) and new (grade 4, sales 300) send grade 4 with
					// sales 500.
					Singleton<NetworkManager>.Instance.Req_Product_Update(now.itemId,
					                                  now.grade,
					                                  dataGrade.sales,
					                                  dataGrade.sales_count,
					                                  Del_AddSaleInfo);

					string[] achieveID = GPGS_Manager.Instance.GetAchieveID(SelectItem.productType_id);
					for(int i = 0; i < achieveID.Length; i++)
					{
						GPGS_Manager.Instance.IncrementAchieve(achieveID[i], now.grade - dataGrade.grade);
					}
				}
				else if(dataGrade.sales < now.sales)
				{
					// Only sales improved, so the old grade is kept and no achievement grows.
					Singleton<NetworkManager>.Instance.Req_Product_Update(now.itemId,
					                                  dataGrade.grade,
					                                  now.sales,
					                                  now.sales_count,
					                                  Del_AddSaleInfo);
				}
			}
			else
			{
				// First record for this item, so the new-record popup opens and achievements grow
				// by the full grade.
				Singleton<OfficeUI>.Instance.NewRecord(true);

				Singleton<NetworkManager>.Instance.Req_Product_Update(now.itemId,
				                                  now.grade,
				                                  now.sales,
				                                  now.sales_count,
				                                  Del_AddSaleInfo);

				//GPGS에 등급 오를여갛겠습니다.
				string[] achieveID = GPGS_Manager.Instance.GetAchieveID(SelectItem.productType_id);
				for(int i = 0; i < achieveID.Length; i++)
				{
					GPGS_Manager.Instance.IncrementAchieve(achieveID[i], now.grade);
				}
			}


			// Runs whether or not anything was sent.
			string key = KeyPrefix + "PrevRank";
			SecurityPlayerPrefs.SetInt (key, My_Rank);
		}

		/// <summary>
		/// Passed as the callback of every Req_Product_Update here. It re-sorts the records using
		/// SalesInfo's own ordering, persists the timers and re-checks the title quest.
		/// </summary>
		void Del_AddSaleInfo()
		{
			List_SalesInfo.Sort();

			SaveAutoData();

			Singleton<QuestManager>.Instance.CheckQuest_Title();
		}

		/// <summary>
		/// Writes the stack and each record's timer, and reloads endTime from the product table.
		/// Every itemId must exist in m_ProductItem, or the Find result is null.
		/// </summary>
		public void SaveAutoData()
		{
			string key = KeyPrefix + "AutoStackGold";
			SecurityPlayerPrefs.SetLong(key, AutoStackGold);

			for(int i = 0; i < List_SalesInfo.Count; i++)
			{
				key = KeyPrefix + List_SalesInfo[i].itemId + "Time";
				SecurityPlayerPrefs.SetInt(key, List_SalesInfo[i].time);

				List_SalesInfo[i].endTime = Singleton<TableDataManager>.Instance.m_ProductItem.Find(r=>r.id == List_SalesInfo[i].itemId).autoTime;
			}
		}

		/// <summary>
		/// Mirror of SaveAutoData, with missing keys read as 0. Must run after List_SalesInfo is
		/// filled and KeyPrefix is set.
		/// </summary>
		public void LoadAutoData()
		{
			string key = KeyPrefix + "AutoStackGold";
			AutoStackGold = SecurityPlayerPrefs.GetLong(key, 0);
			
			for(int i = 0; i < List_SalesInfo.Count; i++)
			{
				key = KeyPrefix + List_SalesInfo[i].itemId + "Time";
				List_SalesInfo[i].time = SecurityPlayerPrefs.GetInt(key, 0);

				List_SalesInfo[i].endTime = Singleton<TableDataManager>.Instance.m_ProductItem.Find(r=>r.id == List_SalesInfo[i].itemId).autoTime;
			}
		}

		/// <summary>
		/// Sorts after each add, so List_Object stays in Item_Object's own order.
		/// </summary>
		public void AddObject(int _id)
		{
			Item_Object data = new Item_Object(_id);
			List_Object.Add(data);
			
			List_Object.Sort();
		}


		public void SalePlace_Add(int _id)
		{
			// No duplicate check; the same id can be added twice.
			List_SalePlace.Add(_id);
		}

		/// <summary>
		/// Only positive gains count. They raise EnterpriseValue, not Money; zero or negative
		/// amounts are ignored.
		/// </summary>
		public void GainMoney(long _gain)
		{
			if(_gain > 0)
			{
				EnterpriseValue += _gain;
				AddEnterpriseValue();
			}
		}

		private void AddEnterpriseValue()
		{
			Singleton<OfficeUI>.Instance.EnterpriseRefresh();
			// Persisted under KeyPrefix + "Enterprise".
			SecurityPlayerPrefs.SetLong (KeyPrefix + "Enterprise", EnterpriseValue);
		}

		/// <summary>
		/// Only plays the cash effect for a positive gain. Cash itself is not changed here.
		/// </summary>
		public void GainCash(int _gain)
		{
			if(_gain > 0)
			{
				Singleton<MainUI>.Instance.CashPlusEffect();
			}
		}
		

	}

	public CompanyManager.CompanyInfo m_MyCompanyInfo = new CompanyManager.CompanyInfo();

	/// <summary>
	/// Looks up the selected item's first material in the table and localizes its nameLI. It needs
	/// SelectItem set and a matching material row; Get_Mat2Name does the same for material_2.
	/// </summary>
	public string Get_Mat1Name()
	{
		int strIndex = Singleton<TableDataManager>.Instance.m_ProductMaterialInfo.Find(r=>r.id == m_MyCompanyInfo.SelectItem.material_1).nameLI;
		return Singleton<TableDataManager>.Instance.GetLocalizeText(strIndex);
	}
	
	public string Get_Mat2Name()
	{
		int strIndex = Singleton<TableDataManager>.Instance.m_ProductMaterialInfo.Find(r=>r.id == m_MyCompanyInfo.SelectItem.material_2).nameLI;
		return Singleton<TableDataManager>.Instance.GetLocalizeText(strIndex);
	}

	/// <summary>
	/// Planning adds to PlanScore and selling adds to SaleCount. Any other step drops the value,
	/// and negative values subtract.
	/// </summary>
	public void Calc_AllScore(int value)
	{
		switch(m_MyCompanyInfo.productStep)
		{
		case ProductStep.Plan_Planing:
			m_MyCompanyInfo.PlanScore += value;
			Singleton<MainUI>.Instance.GPB_Develop.Plan_RefreshScore();
			break;
		case ProductStep.Sell_Selling:
			m_MyCompanyInfo.SaleCount += value;
			Singleton<MainUI>.Instance.GPB_Selling.Sell_RefreshScore();
			break;
			
		default:
			break;
		}
	}

	#region 사원

	public int GetRankLevel(eRank _Rank)
	{
		int result = 0;
		
		switch(_Rank)
		{
		case eRank.Intern: 	result = 0; break; //인턴
		case eRank.Sawon: 	result = 1; break; //사원
		case eRank.Juim: 	result = 2; break; //주임
		case eRank.Daeri: 	result = 3; break; //대리
		case eRank.Gwajang: result = 4; break; //과장
		case eRank.Chajang: result = 5; break; //차장
		case eRank.Bujang: 	result = 6; break; //부장
		case eRank.Isa: 	result = 7; break; //이사
			
		// Unlisted ranks log this error and return 0, the same as Intern.
		default: 			Debug.LogError("Error : 계산에 빠진 지급이 존재함");
			break;
		}

		return result;
	}
	#endregion

	public int GetOfficeGrade()
	{
		int result = 0;
		
		switch(m_MyCompanyInfo.Office)
		{
		case eOffice.LV1: 	result = 1; 	break;
		case eOffice.LV2: 	result = 2; 	break;
		case eOffice.LV3: 	result = 3; 	break;
		case eOffice.LV4: 	result = 4; 	break;
		case eOffice.LV5: 	result = 5; 	break;
		case eOffice.LV6: 	result = 6; 	break;
		
		default: break;
		}
		
		return result;
	}

	#region 스탯
	/// <summary>
	/// Returns only the first positive stat, in the order A, B, C, D, E. For example, A_Plan 0 and
	/// B_Product 3 give text 31 + "+3". If none is positive, text 130 is returned.
	/// </summary>
	public string FindStatString_One(SWST data)
	{
		if(data.A_Plan > 0) { return Singleton<TableDataManager>.Instance.GetLocalizeText(29) + "+" + data.A_Plan; }
		else if(data.B_Product > 0) { return Singleton<TableDataManager>.Instance.GetLocalizeText(31) + "+" + data.B_Product; }
		else if(data.C_Social > 0) { return Singleton<TableDataManager>.Instance.GetLocalizeText(32) + "+" + data.C_Social; }
		else if(data.D_Sale > 0) { return Singleton<TableDataManager>.Instance.GetLocalizeText(223) + "+" + data.D_Sale; }
		else if(data.E_Night > 0) { return Singleton<TableDataManager>.Instance.GetLocalizeText(30) + "+" + data.E_Night; }
		
		return Singleton<TableDataManager>.Instance.GetLocalizeText(130);
	}

	/// <summary>
	/// Joins every positive A to D stat, one per line; E_Night is not included. For example, A 2
	/// and C 5 give "text29 +2" and "text32 +5" on two lines. With no positive stat it returns "?".
	/// </summary>
	public string FindStatString(SWST data)
	{
		string statString = string.Empty;
		int nCount = 0;
		
		FindStat(ref statString, ref nCount, data.A_Plan, 29);
		FindStat(ref statString, ref nCount, data.B_Product, 31);
		FindStat(ref statString, ref nCount, data.C_Social, 32);
		FindStat(ref statString, ref nCount, data.D_Sale, 223);
		
		if(nCount==0)
		{
			return "?";
		}
		
		return statString;
	}
	
	void FindStat(ref string temp, ref int nCount, int nStat, int localName)
	{
		if(nStat > 0)
		{
			// The count makes the newline appear only before the second and later entries.
			if(nCount > 0) temp += "\n";
			
			temp += Singleton<TableDataManager>.Instance.GetLocalizeText(localName) + " +" + nStat.ToString();
			nCount++;
		}
	}
	
	string FindStat_Object(int nStat, int localName)
	{
		return Singleton<TableDataManager>.Instance.GetLocalizeText(localName) + " +" + nStat.ToString();
	}

	#endregion

	#region 통산레벨

	/// <summary>
	/// Sums the grades of all records whose item belongs to the given type. For example, type items
	/// 1 and 2 with records (1, grade 3), (2, grade 4) and (5, grade 2) give 7.
	/// </summary>
	public int GetTypeStarCount(eProductType type)
	{
		int result = 0;

		List<ProductItem> m_List = Singleton<TableDataManager>.Instance.m_ProductItem.FindAll(r=>r.productType_id == type);	
		
		for(int i = 0; i < m_List.Count; i++)
		{
			for(int j = 0; j < m_MyCompanyInfo.List_SalesInfo.Count; j++)
			{
				if(m_List[i].id == m_MyCompanyInfo.List_SalesInfo[j].itemId)
				{
					result += m_MyCompanyInfo.List_SalesInfo[j].grade;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Chooses the title tier from the star total: under 15 gives bonus 0, 15 to 23 gives 50, 24 to
	/// 29 gives 100, 30 to 35 gives 150, and exactly 36 gives 250. For example, 26 stars give
	/// grade_03 with bonus 100.
	/// </summary>
	public TypeTitleInfo GetTypeTitleInfo(eProductType type)
	{
		TypeTitleInfo result = new TypeTitleInfo();

		result.StarCount = GetTypeStarCount(type);

		// The type must exist in m_ProductType, because its nameLI fills the title format.
		ProductType titleType = Singleton<TableDataManager>.Instance.m_ProductType.Find(r=>r.id == type);

		if(result.StarCount < 15)
		{
			result.Name = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(319), Singleton<TableDataManager>.Instance.GetLocalizeText(titleType.nameLI), Singleton<TableDataManager>.Instance.GetLocalizeText(271));
			result.Bonus = 0;
			result.IconName = "grade_01";
		}
		else if(result.StarCount < 24)
		{
			result.Name = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(319), Singleton<TableDataManager>.Instance.GetLocalizeText(titleType.nameLI), Singleton<TableDataManager>.Instance.GetLocalizeText(272));
			result.Bonus = 50;
			result.IconName = "grade_02";
		}
		else if(result.StarCount < 30)
		{
			result.Name = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(319), Singleton<TableDataManager>.Instance.GetLocalizeText(titleType.nameLI), Singleton<TableDataManager>.Instance.GetLocalizeText(273));
			result.Bonus = 100;
			result.IconName = "grade_03";
		}
		else if(result.StarCount < 36)
		{
			result.Name = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(319), Singleton<TableDataManager>.Instance.GetLocalizeText(titleType.nameLI), Singleton<TableDataManager>.Instance.GetLocalizeText(274));
			result.Bonus = 150;
			result.IconName = "grade_04";
		}
		else if(result.StarCount == 36)
		{
			result.Name = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(319), Singleton<TableDataManager>.Instance.GetLocalizeText(titleType.nameLI), Singleton<TableDataManager>.Instance.GetLocalizeText(275));
			result.Bonus = 250;
			result.IconName = "grade_05";
		}

		return result;
	}

	#endregion

	#region M&A

	public int GetMnA_MainCount()
	{
		return m_MyCompanyInfo.li_MainCont.Count;
	}

	public int GetMnA_SubCount()
	{
		return m_MyCompanyInfo.li_SubCont.Count;
	}

	/// <summary>
	/// Scans all unlock rows and keeps the id of the last row, in table order, whose ProductLevel
	/// the company has reached. With no such row the result is 0.
	/// </summary>
	public int GetMnA_SubOpenCount()
	{
		int result = 0;
		
		for(int i = 0; i < Singleton<TableDataManager>.Instance.m_OpenMnAGrade.Count; i++)
		{
			if(m_MyCompanyInfo.ProductLevel >= Singleton<TableDataManager>.Instance.m_OpenMnAGrade[i].ProductLevel)
			{
				result = Singleton<TableDataManager>.Instance.m_OpenMnAGrade[i].id;
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Adds 5% of each nonzero main contractor's sales, truncated per contractor. For example,
	/// sales 1000 and 333 give 50 + 16 = 66.
	/// </summary>
	public long GetMnA_MainGold()
	{
		long result = 0;

		for(int i = 0; i < m_MyCompanyInfo.li_MainCont.Count; i++)
		{
			if(m_MyCompanyInfo.li_MainCont[i].sales != 0)
			{
				result += (long)(m_MyCompanyInfo.li_MainCont[i].sales * 0.05f);
			}
		}

		return result;
	}

	public long GetMnA_SubGold(bool isRandom = false)
	{
		long result = 0;
		
		for(int i = 0; i < m_MyCompanyInfo.li_SubCont.Count; i++)
		{
			if(m_MyCompanyInfo.li_SubCont[i].sales != 0)
			{
				result += m_MyCompanyInfo.li_SubCont[i].sales;
			}
		}

		// The base payout rate for sub contractors.
		float riskValue = 0.3f;

		float rnd = 0f;

		if(isRandom)
		{
			// An integer range with exclusive upper bound 2, so rnd is -0.01, 0 or 0.01.
			rnd = (UnityEngine.Random.Range(-1,1 +1) / 100f);
		}

		// Type 1 contractors get 1.5 times the base rate plus rnd, and the others get the base
		// rate plus rnd. For example, sales 1000 with rnd 0 pay 450 for type 1 and 300 otherwise.
		float defaultSub = riskValue + rnd;
		float bSub = riskValue + rnd + (riskValue * 0.5f);
		long result2 = 0;

		for(int i = 0; i < m_MyCompanyInfo.li_SubCont.Count; i++)
		{
			if(m_MyCompanyInfo.li_SubCont[i].sales != 0)
			{
				if(m_MyCompanyInfo.li_SubCont[i].type == 1)
				{
					result2 += (long)(m_MyCompanyInfo.li_SubCont[i].sales * bSub);
					
				}
				else
				{
					result2 += (long)(m_MyCompanyInfo.li_SubCont[i].sales * defaultSub);
				}
			}
		}

		return result2;
	}
	
	public string GetMnA_Grade()
	{
		// CompanyGrade is used directly as the row index.
		return Singleton<TableDataManager>.Instance.GetLocalizeText(Singleton<TableDataManager>.Instance.m_CompanyGrade[m_MyCompanyInfo.CompanyGrade].nameLI);
	}
	
	public string GetMnA_Icon()
	{
		return Singleton<TableDataManager>.Instance.m_CompanyGrade[m_MyCompanyInfo.CompanyGrade].iconName;
	}

	public string GetMnA_Icon(int nIndex)
	{
		return Singleton<TableDataManager>.Instance.m_CompanyGrade[nIndex].iconName;
	}

	/// <summary>
	/// Open slots minus slots used. The result goes negative when there are more sub contractors
	/// than the open count.
	/// </summary>
	public int GetMnA_SubOpenEmptyCount()
	{
		return GetMnA_SubOpenCount() - m_MyCompanyInfo.li_SubCont.Count;
	}

	/// <summary>
	/// Stops at the last grade row. Once the sub contractor count reaches SubContMax, it raises the
	/// grade, loads the new limits, tells the server and returns true. For example, with 5 rows and
	/// grade 4, 5 &gt;= 5 returns false.
	/// </summary>
	public bool CheckGradeUp()
	{
		if(m_MyCompanyInfo.CompanyGrade+1 >= Singleton<TableDataManager>.Instance.m_CompanyGrade.Count) return false;
		
		if(GetMnA_SubCount() >= m_MyCompanyInfo.SubContMax)
		{
			m_MyCompanyInfo.CompanyGrade++;
			SetCurrentContractor();
			
			Singleton<NetworkManager>.Instance.Req_Company_Put_Scale();
			
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Copies the main and sub limits from the current grade row. Call it after any change to
	/// CompanyGrade.
	/// </summary>
	public void SetCurrentContractor()
	{
		m_MyCompanyInfo.MainContMax = Singleton<TableDataManager>.Instance.m_CompanyGrade[m_MyCompanyInfo.CompanyGrade].mainMax;
		m_MyCompanyInfo.SubContMax = Singleton<TableDataManager>.Instance.m_CompanyGrade[m_MyCompanyInfo.CompanyGrade].subMax;

		Singleton<MainUI>.Instance.Refresh_EXP();
	}
	
	#endregion

	#region 장애물
	/// <summary>
	/// Describes only the first positive obstacle field, in the order shown. Stat obstacles combine
	/// text 125 with a stat line, while time, HP and per-score obstacles pass the separator as
	/// format argument {0}. isEnter set to false puts a space in place of the newline.
	/// </summary>
	public string ObjectInfoText(ObjectData _data, bool isEnter = true)
	{
		string _name = string.Empty;
		string enterkey = "\n";

		if(!isEnter)
			enterkey = " ";

		if(_data.Obj_Plan > 0)//규모
		{
			_name = Singleton<TableDataManager>.Instance.GetLocalizeText(125) + enterkey + FindStat_Object(_data.Obj_Plan, 29);
		}
		else if(_data.Obj_Produce > 0)
		{
			_name = Singleton<TableDataManager>.Instance.GetLocalizeText(125) + enterkey + FindStat_Object(_data.Obj_Produce, 31);
		}
		else if(_data.Obj_Social > 0)
		{
			_name = Singleton<TableDataManager>.Instance.GetLocalizeText(125) + enterkey + FindStat_Object(_data.Obj_Social, 32);
		}
		else if(_data.Obj_Sale > 0)
		{
			_name = Singleton<TableDataManager>.Instance.GetLocalizeText(125) + enterkey + FindStat_Object(_data.Obj_Sale, 223);
		}
		else if(_data.Obj_Time > 0)
		{
			_name = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(241), enterkey, _data.Obj_Time);
		}
		else if(_data.Obj_Hp > 0)
		{
			_name = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(244), enterkey, _data.Obj_Hp);
		}
		else if(_data.Obj_PerScore > 0)
		{
			// Integer division, so 25 shows as 2.
			_name = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(242), enterkey, (_data.Obj_PerScore / 10));
		}
		
		return _name;
	}

	#endregion

	#region 페이데이

	/// <summary>
	/// For each employee, adds that rank's base pay plus the per-year pay times YearCnt. For
	/// example, 100 + 20 × 3 = 160.
	/// </summary>
	public long GetPaydayCost()
	{
		long result = 0;
		
		for(int i = 0; i < m_MyCompanyInfo.List_Sawon.Count; i++)
		{
			SSIF data = m_MyCompanyInfo.List_Sawon[i].m_SSIF;
			result += Singleton<TableDataManager>.Instance.m_EducationCost[data.Rank].Pay_Rank;
			result += Singleton<TableDataManager>.Instance.m_EducationCost[data.Rank].Pay_YearCount * data.YearCnt;
		}
		
		return result;
	}
	
	#endregion

	#region 제품레벨 업
	/// <summary>
	/// Stops when the next level would reach the product item count. The level rises locally before
	/// the request is sent, and the callback refreshes EXP and shows the level-up popup.
	/// </summary>
	public void ProductLevelUp()
	{
		if(m_MyCompanyInfo.ProductLevel +1 >= Singleton<TableDataManager>.Instance.m_ProductItem.Count) return;
		
		m_MyCompanyInfo.ProductLevel++;
		
		Singleton<NetworkManager>.Instance.Req_Company_Put_ProductLevel(Del_ProductLevelUp);
	}
	
	void Del_ProductLevelUp()
	{
		Singleton<MainUI>.Instance.Refresh_EXP();
		Singleton<OfficeUI>.Instance.Popup_LvUp.Show();
	}
	#endregion

	#region 원재료
	/// <summary>
	/// The dictionary must already hold the selected item. LoadMaterialValue or
	/// ResetDicMaterialValue fills it for every table item.
	/// </summary>
	public int GetSelectMaterialValue()
	{
		return m_MyCompanyInfo.Dic_MaterialValue[m_MyCompanyInfo.SelectItem.id];
	}
	#endregion

	#region 보상

	/// <summary>
	/// Credits the event gold through AddGoods, then clears it so it is paid once.
	/// </summary>
	public void GetEventGold(bool isShowPopup = false)
	{
		AddGoods(GoodsType.Gold, m_MyCompanyInfo.EventGold, isShowPopup);
		
		m_MyCompanyInfo.EventGold = 0;
	}

	/// <summary>
	/// Local effects apply only to nonzero gold and cash. The server request is sent every time,
	/// even when all amounts are 0.
	/// </summary>
	public void AddGoods(long _A, int _B, int _C, int _D, bool isShow = false)
	{
		if(_A != 0)
		{
			m_MyCompanyInfo.GainMoney(_A);
		}

		if(_B != 0)
		{
			m_MyCompanyInfo.GainCash(_B);
		}

		Singleton<NetworkManager>.Instance.Req_Company_Put_Sales(_A, _B, _C, _D, isShow);
	}


	//이건 단일
	public void AddGoods(GoodsType _Type, long _value, bool isShow = false)
	{
		// Gold and Cash apply local effects first; Key and UnionPoint only go to the server.
		// Non-gold values are cast to int, and other types do nothing.
		switch(_Type)
		{
		case GoodsType.Gold:

			m_MyCompanyInfo.GainMoney(_value);
			
			Singleton<NetworkManager>.Instance.Req_Company_Put_Sales(_value, 0, 0, 0, isShow);
			break;
		case GoodsType.Cash:
			
			m_MyCompanyInfo.GainCash((int)_value);
			
			Singleton<NetworkManager>.Instance.Req_Company_Put_Sales(0, (int)_value, 0, 0, isShow);
			break;

		case GoodsType.Key:
			
			Singleton<NetworkManager>.Instance.Req_Company_Put_Sales(0, 0, (int)_value, 0, isShow);
			break;

		case GoodsType.UnionPoint:
			
			Singleton<NetworkManager>.Instance.Req_Company_Put_Sales(0, 0, 0, (int)_value, isShow);
			break;


		}
	}

	

	/// <summary>
	/// Checks only the first nonzero amount, in the order gold, cash, key, union. For example, A
	/// 500 and B 10 check gold alone. All zeros pass.
	/// </summary>
	public bool CheckGoods(long _A, int _B, int _C, int _D)
	{
		if(_A != 0)
		{
			return CheckHaveGold(_A);
		}
		
		if(_B != 0)
		{
			return CheckHaveCash(_B);
		}
		
		if(_C != 0)
		{
			return CheckHaveKey(_C);
		}
		
		if(_D != 0)
		{
			return CheckHaveUnion(_D);
		}

		return true;
	}

	/// <summary>
	/// Types not listed in the switch pass.
	/// </summary>
	public bool CheckGoods(GoodsType _Type, long value)
	{
		switch(_Type)
		{
		case GoodsType.Gold: return CheckHaveGold(value);
		case GoodsType.Cash: return CheckHaveCash((int)value);
		case GoodsType.Key: 
			return CheckHaveKey((int)value);
		case GoodsType.UnionPoint: return CheckHaveUnion((int)value);
		}

		return true;
	}

	bool CheckHaveCash(int _Price)
	{
		// A shortfall opens the shop popup and returns false.
		if(m_MyCompanyInfo.Cash < _Price)
		{
			PopupManager.Instance.pop_GoToShop.Show(110, 328);
			return false;
		}

		return true;
	}

	bool CheckHaveGold(long _Price)
	{
		if(m_MyCompanyInfo.Money < _Price)
		{
			PopupManager.Instance.pop_GoToShop.Show(110, 111);
			return false;
		}

		return true;
	}

	bool CheckHaveKey(int _Price)
	{
		if(m_MyCompanyInfo.Key < _Price)
		{
			// A key shortfall offers a yes/no popup whose yes button runs GetRecipeFromAd.
			PopupManager.Instance.pop_YesNo.Show(Singleton<TableDataManager>.Instance.GetLocalizeText(327), string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(195), 15), GetRecipeFromAd);
			
			return false;
		}
		
		return true;
	}

	bool CheckHaveUnion(int _Price)
	{
		if(m_MyCompanyInfo.UnionPoint < _Price)
		{
			// A union point shortfall only shows a notice.
			PopupManager.Instance.pop_Check.Show(445);
			
			return false;
		}
		
		return true;
	}

	#endregion

	#region 오피스 신

	/// <summary>
	/// Starts with the employee-count text and adds a second line only for LV1 to LV3.
	/// </summary>
	public string OpenObjectName(eOffice Grade, int sawonCount)
	{
		string result = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(136), sawonCount);

		switch(Grade)
		{
		case eOffice.LV1:
			result += "\n" + Singleton<TableDataManager>.Instance.GetLocalizeText(352);
			break;
			
		case eOffice.LV2:
			result += "\n" + Singleton<TableDataManager>.Instance.GetLocalizeText(346);
			break;
			
		case eOffice.LV3:

			result += "\n" + Singleton<TableDataManager>.Instance.GetLocalizeText(347);
			break;
		case eOffice.LV4:

			break;
		case eOffice.LV5:

			break;
		}

		return result;
	}

	#endregion


	void GetRecipeFromAd()
	{
		// Opens the ad popup for keys.
		PopupManager.Instance.pop_AD.Show(GoodsType.Key);
	}

	//원재료 평가

	public void LoadMaterialValue()
	{
		// Reads the weekly flag, missing as -1. A missing flag rerolls the values. On Monday, flag
		// 1 rerolls and flag 0 loads the stored values. On other days the stored flag is set to 1,
		// so the first Monday load after that rerolls once.
		m_MyCompanyInfo.isResetMaterialValue = SecurityPlayerPrefs.GetInt(m_MyCompanyInfo.KeyPrefix + "ResetMaterialValue_1", -1);

		if(m_MyCompanyInfo.isResetMaterialValue == -1)
		{
			ResetDicMaterialValue();
			
			return;
		}
		else
		{
			if(System.DateTime.Today.DayOfWeek == System.DayOfWeek.Monday)
			{
				if(m_MyCompanyInfo.isResetMaterialValue == 1)
				{
					ResetDicMaterialValue();
					
					return;
				}
			}
			else
			{
				SecurityPlayerPrefs.SetInt(m_MyCompanyInfo.KeyPrefix + "ResetMaterialValue_1", 1);
			}
		}

		int value = 0;
		// Rebuilt from prefs for every table item, with a missing value read as 0.
		m_MyCompanyInfo.Dic_MaterialValue.Clear();
		
		for(int i = 0; i < Singleton<TableDataManager>.Instance.m_ProductItem .Count; i++)
		{
			value = SecurityPlayerPrefs.GetInt(m_MyCompanyInfo.KeyPrefix + "MatKey" + Singleton<TableDataManager>.Instance.m_ProductItem[i].id, 0);
			m_MyCompanyInfo.Dic_MaterialValue.Add(Singleton<TableDataManager>.Instance.m_ProductItem[i].id, value);
		}
	}

	/// <summary>
	/// Gives each product item a random value and stores it under "MatKey" + id. Unity's int Range
	/// excludes the top, so values run from 150 to 899. The flag is then set to 0, so further
	/// Monday loads keep these values.
	/// </summary>
	void ResetDicMaterialValue()
	{
		m_MyCompanyInfo.Dic_MaterialValue.Clear();
		
		for(int i = 0; i < Singleton<TableDataManager>.Instance.m_ProductItem .Count; i++)
		{
			int value = UnityEngine.Random.Range(150,900);

			m_MyCompanyInfo.Dic_MaterialValue.Add(Singleton<TableDataManager>.Instance.m_ProductItem[i].id, value);

			SecurityPlayerPrefs.SetInt(m_MyCompanyInfo.KeyPrefix + "MatKey" + Singleton<TableDataManager>.Instance.m_ProductItem[i].id, value);
		}

		SecurityPlayerPrefs.SetInt(m_MyCompanyInfo.KeyPrefix + "ResetMaterialValue_1", 0);
	}

	public SalesInfo GetLastSalesInfo()
	{
		// Requires at least one record. After Del_AddSaleInfo sorts, "last" means last in
		// SalesInfo's sort order.
		return m_MyCompanyInfo.List_SalesInfo[m_MyCompanyInfo.List_SalesInfo.Count - 1];
	}

	public int GetCurrentTypeStarCount()
	{
		// Star total for the type of the currently selected item.
		return GetTypeStarCount(m_MyCompanyInfo.SelectItem.productType_id);
	}

}
