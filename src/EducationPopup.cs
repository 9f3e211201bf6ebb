/*
 * Offers training for one employee record: it prices the training from the rank's cost table plus
 * a company-level surcharge, and on confirm it pays gold, rolls random stat gains and sends them
 * to the server. Init must run before Show, whose Refresh sets the data, price and cleared gains
 * that the click handler reads. The server callback reuses those same gains for the quest check
 * and the parent's stat animation.
 */
using UnityEngine;

public class EducationPopup : Popup
{
	public UILabel lb_Title;
	public UILabel lb_Cost;
	public UILabel lb_Rank;
	public UILabel lb_Education;
	public GameObject btn_Education;
	public GameObject btn_Close;
	public UISprite sp_Cost;
	public GameObject go_Noti;

	private long TrainingCost;
	private EducationCost EducationData = new EducationCost();
	private SWST AddStat = new SWST();
	private SSIF data;

	SawonInfoPopup parentScp;

	public void Init(SawonInfoPopup _parentScp)
	{
		parentScp = _parentScp;
		UIEventListener.Get(btn_Education).onClick = Onclick;
		UIEventListener.Get(btn_Close).onClick = Onclick;
		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(70);
		lb_Education.text = Singleton<TableDataManager>.Instance.GetLocalizeText(64);
		go_Noti.SetActive(false);
	}

	public void Refresh(SSIF _data)
	{
		data = _data;
		EducationData = Singleton<TableDataManager>.Instance.m_EducationCost[data.Rank];
		TrainingCost = GetEducationCost(data.Rank, data.YearCnt);
		AddStat.Init();

		string newRank;
		// The shown rank is the next year, e.g. YearCnt 2 reads as the rank name followed by 3.
		newRank = Singleton<TableDataManager>.Instance.GetLocalizeText(EducationData.nameLI) + " " + (data.YearCnt + 1);

		Singleton<UtilityTools>.Instance.SetLabelColor(lb_Cost, 0, sp_Cost);
		lb_Cost.text = TrainingCost.ToString("N0");
		lb_Rank.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(73), newRank);

		// The badge is only touched when this object is registered in the quest notice list;
		// otherwise it keeps the hidden state set in Init.
		if (Singleton<QuestManager>.Instance.li_Noti.Exists(r => r == go_Noti))
		{
			if (Singleton<QuestManager>.Instance.isQuestSawon() == data.SawonTable.id)
				go_Noti.SetActive(true);
			else
				go_Noti.SetActive(false);
		}
	}

	public void Show(SSIF _data)
	{
		base.Show();
		Refresh(_data);
	}

	public void Onclick(GameObject go)
	{
		if (btn_Education == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);

			// Stops once the year count reaches the number of cost entries for the rank.
			if (data.YearCnt >= EducationData.cost.Count)
				return;
			if (!Singleton<CompanyManager>.Instance.CheckGoods(GoodsType.Gold, TrainingCost))
				return;

			Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Gold, -TrainingCost);
			CharacterClass charClass = Singleton<TableDataManager>.Instance.m_CharacterClass[data.SawonTable.Class];
			// Random.Range with ints excludes the upper bound, so the +1 makes each gain run from
			// 0 to the class's value inclusive.
			AddStat.A_Plan += Random.Range(0, charClass.rankUp_Plan + 1);
			AddStat.B_Product += Random.Range(0, charClass.rankUp_Product + 1);
			AddStat.C_Social += Random.Range(0, charClass.rankUp_Social + 1);
			AddStat.D_Sale += Random.Range(0, charClass.rankUp_Sale + 1);
			AddStat.E_Night += Random.Range(0, charClass.rankUp_Night + 1);
			Singleton<NetworkManager>.Instance.Req_Sawon_Update_1(data.id, 1, AddStat, Del_Education);
			Hide();
		}
		else if (btn_Close == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
	}
	void Del_Education()
	{
		Singleton<QuestManager>.Instance.CheckQuest_Education(data.id);
		parentScp.Start_StatUpAnimation(AddStat);
	}

	public long GetEducationCost(eRank _Rank, int _YearCount)
	{
		EducationCost educationCost = Singleton<TableDataManager>.Instance.m_EducationCost[_Rank];
		int companyCount = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel;
		// Year N uses entry N-1; e.g. entry 10000 with ProductLevel 3 gives 10000 + 9 * 500 =
		// 14500.
		return (educationCost.cost[_YearCount - 1] + ((companyCount * companyCount) * 500));
	}
}
