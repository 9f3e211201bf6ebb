/*
 * Drives a popup with three tabs over CompanyManager's company data: the sales and M&A rankings,
 * requested through NetworkManager and drawn when the reply's callback runs, and the company's
 * sales records, drawn straight from local data with a total of auto-earned gold that a button
 * pays out. Rows are made on demand and kept for reuse, so each list only grows and surplus rows
 * are hidden. Init must run once before Show, since it binds every button.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The office's sales tab: the sales ranking (Req_Rank_Get) and the M&amp;A ranking (Req_MnaRank_Get)
/// as RankContent rows with the company's own place, and the company's sales records as MyRankContent
/// rows, whose timers earn gold automatically (CompanyInfo.UpdateAutoSales) until it is collected.
/// </summary>
public class RankingUI : Popup
{
	public UILabel lb_Title;
	public GameObject btn_Close;

	public GameObject btn_Rank;
	public UILabel lb_Rank;
	public GameObject btn_MnARank;
	public UILabel lb_MnARank;
	public GameObject btn_MySales;
	public UILabel lb_MySales;
	public GameObject btn_Reward;
	public UILabel lb_Reward;

	public GameObject go_Rank;
	public GameObject go_Content;
	public UIScrollView sc_Rank;
	public UIGrid gr_Rank;
	public RankContent MyRank;
	/// <summary>
	/// Pooled rows shared by both rankings; row i shows entry i of whichever list is current.
	/// </summary>
	List<RankContent> li_Rank = new List<RankContent>();

	public GameObject go_MySales;
	public GameObject go_MyContent;
	public UIScrollView sc_MySales;
	public UIGrid gr_MySales;
	/// <summary>
	/// Pooled record rows; grows to the longest record list seen and never shrinks.
	/// </summary>
	List<MyRankContent> li_MySales = new List<MyRankContent>();
	public UILabel lb_StackGold;
	public GameObject btn_GetGold;
	public UILabel lb_GetGold;

	public GameObject go_Noti;

	/// <summary>
	/// Set before the request goes out, so the callback reads the list that matches the tab.
	/// </summary>
	bool isMnA;

	public void Init()
	{
		UIEventListener.Get(btn_Close).onClick = Onclick;
		UIEventListener.Get(btn_Rank).onClick = Onclick;
		UIEventListener.Get(btn_MnARank).onClick = Onclick;
		UIEventListener.Get(btn_MySales).onClick = Onclick;
		UIEventListener.Get(btn_Reward).onClick = Onclick;
		UIEventListener.Get(btn_GetGold).onClick = Onclick;

		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(5);
		lb_Rank.text = Singleton<TableDataManager>.Instance.GetLocalizeText(603);
		lb_MnARank.text = Singleton<TableDataManager>.Instance.GetLocalizeText(604);
		lb_MySales.text = Singleton<TableDataManager>.Instance.GetLocalizeText(605);
		lb_Reward.text = Singleton<TableDataManager>.Instance.GetLocalizeText(607);
		lb_GetGold.text = Singleton<TableDataManager>.Instance.GetLocalizeText(606);

		go_MySales.SetActive(false);
		go_Noti.SetActive(false);
	}

	public override void Show()
	{
		base.Show();
		ShowRank(false);
	}

	public override void Hide()
	{
		// The office's sales highlight is cleared on leaving, and the office is refreshed after
		// the popup is hidden.
		Singleton<OfficeUI>.Instance.btn_Sales_Highlight.SetActive(false);
		base.Hide();

		Singleton<OfficeUI>.Instance.Refresh();
	}

	void ShowRank(bool _isMnA)
	{
		isMnA = _isMnA;
		go_Rank.SetActive(true);
		go_MySales.SetActive(false);

		// Both requests call Refresh_Rank on reply; until then the tab shows whatever rows it held
		// before.
		if (isMnA)
			Singleton<NetworkManager>.Instance.Req_MnaRank_Get(0, 100, Refresh_Rank);
		else
			Singleton<NetworkManager>.Instance.Req_Rank_Get(0, 100, Refresh_Rank);
	}

	void Refresh_Rank()
	{
		CompanyManager.CompanyInfo info = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
		List<RankInfo> list = isMnA ? info.List_MnARank : info.List_Rank;

		// Adds rows only until the pool matches the list: 3 pooled and 5 entries makes 2 more; 5
		// pooled and 3 entries makes none, and the loop below hides rows 3 and 4.
		while (li_Rank.Count < list.Count)
		{
			GameObject temp = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_Content, gr_Rank.gameObject);
			li_Rank.Add(temp.GetComponent<RankContent>());
		}
		for (int i = 0; i < li_Rank.Count; i++)
		{
			li_Rank[i].gameObject.SetActive(i < list.Count);
			if (i < list.Count)
				li_Rank[i].Refresh(isMnA, list[i]);
		}

		// 내 순위: the M&A ranking counts this week's wins.
		RankInfo my = new RankInfo();
		// The own row is built from company fields rather than from the list, so it is filled
		// whether or not the company appears in it.
		my.rank = isMnA ? info.My_MnARank : info.My_Rank;
		my.com_name = info.Company_Name;
		my.rank_saleprice = isMnA ? info.Week_Win : info.Rank_SalePrice;
		MyRank.Refresh(isMnA, my);

		sc_Rank.ResetPosition();
		gr_Rank.Reposition();
	}

	void ShowMySales()
	{
		go_Rank.SetActive(false);
		go_MySales.SetActive(true);

		// Unlike the rankings, the records come from local data with no request, using the same
		// grow-then-hide pooling.
		List<SalesInfo> list = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_SalesInfo;
		while (li_MySales.Count < list.Count)
		{
			GameObject temp = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_MyContent, gr_MySales.gameObject);
			li_MySales.Add(temp.GetComponent<MyRankContent>());
		}
		for (int i = 0; i < li_MySales.Count; i++)
		{
			li_MySales[i].gameObject.SetActive(i < list.Count);
			if (i < list.Count)
				li_MySales[i].Refresh(list[i]);
		}
		RefreshStackGold();

		sc_MySales.ResetPosition();
		gr_MySales.Reposition();
	}

	/// <summary>
	/// Called every second by UpdateAutoSales while the records are shown.
	/// </summary>
	public void Refresh_Timer()
	{
		// Hidden pool rows beyond the current record count are skipped.
		for (int i = 0; i < li_MySales.Count; i++)
		{
			if (li_MySales[i].gameObject.activeSelf)
				li_MySales[i].Refresh_Timer();
		}
	}

	public void RefreshStackGold()
	{
		// N0 adds group separators and no decimals: 1234567 shows as 1,234,567 in an English
		// culture.
		lb_StackGold.text = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.AutoStackGold.ToString("N0");
	}

	void GetStackGold()
	{
		CompanyManager.CompanyInfo info = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
		// With zero or less to collect, it only plays Click_002 and changes nothing.
		if (info.AutoStackGold <= 0)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			return;
		}

		Singleton<SoundManager>.Instance.PlaySound(SoundType.Gold_get);
		// As with the event gold: sent as gold, then cleared so it is never paid twice.
		Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Gold, info.AutoStackGold, true);
		info.AutoStackGold = 0;
		// Runs after the reset, so what it stores holds the zero.
		info.SaveAutoData();
		RefreshStackGold();

		// Reached only on a real collection, after the gold has been added.
		Singleton<QuestManager>.Instance.CheckQuest_GetGold_AutoSale();
	}

	void Onclick(GameObject go)
	{
		if (btn_Close == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
		else if (btn_Rank == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			ShowRank(false);
		}
		else if (btn_MnARank == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			ShowRank(true);
		}
		else if (btn_MySales == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			ShowMySales();
		}
		else if (btn_Reward == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Singleton<OfficeUI>.Instance.Popup_RankingReward.Show();
		}
		else if (btn_GetGold == go)
		{
			// No sound here: GetStackGold plays its own, which differs by whether there is gold.
			GetStackGold();
		}
	}
}
