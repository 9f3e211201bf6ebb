/*
 * Offers one chosen hobby to an employee record: it prices the hobby by the record's hobby count,
 * and on confirm it pays gold, adds the hobby's fixed stat values and sends them to the server.
 * Init stores the parent and record before Show, whose Refresh picks the hobby by index and clears
 * the gains. The server callback runs quest checks and passes the same gains back to the parent.
 */
using UnityEngine;

public class HobbyPopup : Popup
{
	public UILabel lb_Title;
	public UILabel lb_HobbyName;
	public UILabel lb_Cost;
	public UILabel lb_HobbyInfo;
	public UILabel lb_Hobbit;
	public GameObject btn_Hobby;
	public GameObject btn_Close;
	public UISprite sp_Cost;
	public GameObject go_Noti;

	private long GoldCost;
	private SWST AddStat = new SWST();
	private SSIF data;

	HobbySelectPopup parentScp;
	HobbyData selectedHobby;

	public void Init(HobbySelectPopup _parentScp, SSIF _data)
	{
		parentScp = _parentScp;
		data = _data;
		UIEventListener.Get(btn_Hobby).onClick = Onclick;
		UIEventListener.Get(btn_Close).onClick = Onclick;
		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(75);
		lb_Hobbit.text = Singleton<TableDataManager>.Instance.GetLocalizeText(66);
		go_Noti.SetActive(false);
	}

	public void Refresh(int nIndex)
	{
		selectedHobby = Singleton<TableDataManager>.Instance.m_HobbyData[nIndex];
		GoldCost = GetHobbyCost(data.HobbyCount);
		AddStat.Init();

		lb_HobbyName.text = Singleton<TableDataManager>.Instance.GetLocalizeText(selectedHobby.nameLI);
		// The stat text is copied from the parent's label at the same index, so that index must be
		// valid in both lists.
		lb_HobbyInfo.text = parentScp.lb_HobbyStat[nIndex].text;
		Singleton<UtilityTools>.Instance.SetLabelColor(lb_Cost, 0, sp_Cost);
		lb_Cost.text = GoldCost.ToString("N0");

		if (Singleton<QuestManager>.Instance.li_Noti.Exists(r => r == go_Noti))
		{
			if (Singleton<QuestManager>.Instance.isQuestSawon() == data.SawonTable.id)
				go_Noti.SetActive(true);
			else
				go_Noti.SetActive(false);
		}
	}

	public void Show(int nIndex)
	{
		base.Show();
		Refresh(nIndex);
	}

	public void Onclick(GameObject go)
	{
		if (btn_Hobby == go)
		{
			// At 100 hobbies the popup closes and a warning shows instead, before any sound or
			// gold check.
			if (data.HobbyCount >= 100)
			{
				Hide();
				Singleton<PopupManager>.Instance.pop_Warning.Show(255, 256);// 더이상 취미를 늘릴 수 없습니다.
				return;
			}

			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);

			if (!Singleton<CompanyManager>.Instance.CheckGoods(GoodsType.Gold, GoldCost))
				return;

			Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Gold, -GoldCost);
			AddStat.A_Plan += selectedHobby.Hobby_Plan;
			AddStat.B_Product += selectedHobby.Hobby_Product;
			AddStat.C_Social += selectedHobby.Hobby_Social;
			AddStat.D_Sale += selectedHobby.Hobby_Sale;
			AddStat.E_Night += selectedHobby.Hobby_Night;
			Singleton<NetworkManager>.Instance.Req_Sawon_Update_3(data.id, 1, AddStat, Del_Hobby);
			Hide();
		}
		else if (btn_Close == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
	}

	void Del_Hobby()
	{
		// Only this hobby id triggers the per-employee quest check; the count check runs for every
		// hobby.
		if (selectedHobby.id == 1401000)
		{
			Singleton<QuestManager>.Instance.CheckQuest_Hobby_Wangingeo(data.id);
		}
		Singleton<QuestManager>.Instance.CheckQuest_HobbyCount_Wangingeo();
		parentScp.Onclick_Chiled(AddStat);
	}

	public long GetHobbyCost(long _HobbyCount)
	{
		// Below 50 the factor (count / 5) + 1 uses integer division, stepping every five; e.g.
		// count 10 gives 100 * 1200 * 3 * 4 + 3000 = 1443000.
		if (_HobbyCount < 50)
		{
			return _HobbyCount * _HobbyCount * 1200 * ((_HobbyCount / 5) + 1) * 4 + 3000;
		}
		else if (_HobbyCount < 60)
		{
			// From 50 upward the cost is the fourth power times a tier multiplier; e.g. count 55
			// gives 9150625 * 100 = 915062500.
			return _HobbyCount * _HobbyCount * _HobbyCount * _HobbyCount * 100;
		}
		else if (_HobbyCount < 70)
		{
			return _HobbyCount * _HobbyCount * _HobbyCount * _HobbyCount * 150;
		}
		else if (_HobbyCount < 80)
		{
			return _HobbyCount * _HobbyCount * _HobbyCount * _HobbyCount * 220;
		}
		return _HobbyCount * _HobbyCount * _HobbyCount * _HobbyCount * 320;
	}
}
