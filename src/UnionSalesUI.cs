using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Union sales: the season's goal, the union's and the company's sales and ranking
/// (Req_UnionSaleInfo_Get), the rewards of 26_UnionSaleReward, and the start of a union sale
/// (OfficeUI.UnionSalesStart). A season that has ended answers 2014, and NetworkManager then takes
/// the reward that is due (Req_UnionReword).
/// </summary>
public class UnionSalesUI : Popup
{
	public UILabel lb_Title;
	public GameObject btn_Close;
	public GameObject btn_Start;
	public UILabel lb_Start;

	public UILabel lb_Goal;
	public UILabel lb_Current;
	public UILabel lb_MySales;
	public UISprite sp_Gauge;
	public UILabel lb_Reward;

	public GameObject go_Content;
	public UIScrollView sc_View;
	public UIGrid gr_Grid;
	List<RankContent> li_Contents = new List<RankContent>();

	public void Init()
	{
		UIEventListener.Get(btn_Close).onClick = Onclick;
		UIEventListener.Get(btn_Start).onClick = Onclick;

		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(613);
		lb_Start.text = Singleton<TableDataManager>.Instance.GetLocalizeText(617);

		string text = Singleton<TableDataManager>.Instance.GetLocalizeText(618);
		for (int i = 0; i < Singleton<TableDataManager>.Instance.m_UnionSaleReward.Count; i++)
		{
			UnionSaleReward data = Singleton<TableDataManager>.Instance.m_UnionSaleReward[i];
			text += "\n" + Singleton<TableDataManager>.Instance.GetLocalizeText(data.nameLI) + " " + data.value.ToString("N0") + " : " + data.reward.ToString("N0");
		}
		lb_Reward.text = text;

		// A company that took part in a union sale asks at start whether its season has ended, so
		// that the reward due is taken (OfficeUI.UnionSalesStart sets the flag, the 2014 answer clears it).
		if (SecurityPlayerPrefs.GetInt("isUnionReward", 0) == 1)
			Singleton<NetworkManager>.Instance.Req_UnionSaleInfo_Get(0, 100, Refresh);
	}

	public override void Show()
	{
		// Opens once the season's info has come (code 1000).
		Singleton<NetworkManager>.Instance.Req_UnionSaleInfo_Get(0, 100, Del_Show);
	}

	void Del_Show()
	{
		base.Show();
		Refresh();
	}

	void Refresh()
	{
		UnionSaleInfo info = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.UnionInfo;

		lb_Goal.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(614), info.goalGold.ToString("N0"));
		lb_Current.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(615), info.currentGold.ToString("N0"));
		lb_MySales.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(616), info.mySales.ToString("N0"));
		sp_Gauge.fillAmount = (float)info.currentGold / info.goalGold;

		while (li_Contents.Count < info.li_Rank.Count)
		{
			GameObject temp = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_Content, gr_Grid.gameObject);
			li_Contents.Add(temp.GetComponent<RankContent>());
		}
		for (int i = 0; i < li_Contents.Count; i++)
		{
			li_Contents[i].gameObject.SetActive(i < info.li_Rank.Count);
			if (i < info.li_Rank.Count)
				li_Contents[i].Refresh(false, info.li_Rank[i]);
		}
		sc_View.ResetPosition();
		gr_Grid.Reposition();
	}

	void Onclick(GameObject go)
	{
		if (btn_Close == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
		else if (btn_Start == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Hide();
			Singleton<OfficeUI>.Instance.UnionSalesStart();
		}
	}
}
