/*
 * Init, run once, copies the go_Content template for each table row into the grid of its page and
 * keeps each copy in that page's list. Show always opens the planning page; ShowPage flips the two
 * page objects and calls Refresh, which updates every row of both pages and resets both scroll
 * views and grids. Hide clears the office's auto highlight and then refreshes OfficeUI, so bought
 * levels show there. Rows also call Refresh after a purchase.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The office's auto tab: an AutoContent row per row of 17_Auto, the planning autos (AutoType.Dev)
/// on one page and the sales autos on the other, in table order, with their levels.
/// </summary>
public class AutoUI : Popup
{
	public UILabel lb_Title;
	public GameObject btn_Close;

	public GameObject btn_Plan;
	public UILabel lb_Plan;
	public GameObject Noti_Plan;
	public GameObject btn_Sales;
	public UILabel lb_Sales;
	public GameObject Noti_Sales;

	public GameObject go_Content;
	public GameObject go_Develop;
	public UIScrollView sc_Develop;
	public UIGrid gr_Develop;
	public GameObject go_Sales;
	public UIScrollView sc_Sales;
	public UIGrid gr_Sales;

	/// <summary>
	/// Only Init fills these lists, appending one row per table row on each call.
	/// </summary>
	public List<AutoContent> li_Develop = new List<AutoContent>();
	public List<AutoContent> li_Sales = new List<AutoContent>();

	public void Init()
	{
		UIEventListener.Get(btn_Close).onClick = Onclick;
		UIEventListener.Get(btn_Plan).onClick = Onclick;
		UIEventListener.Get(btn_Sales).onClick = Onclick;

		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(222);
		lb_Plan.text = Singleton<TableDataManager>.Instance.GetLocalizeText(608);
		lb_Sales.text = Singleton<TableDataManager>.Instance.GetLocalizeText(609);

		for (int i = 0; i < Singleton<TableDataManager>.Instance.m_AutoData.Count; i++)
		{
			AutoData data = Singleton<TableDataManager>.Instance.m_AutoData[i];
			bool isDev = data.type == AutoType.Dev;

			// For example, a Dev row is copied under gr_Develop and added to li_Develop; any other
			// type goes to the sales page.
			GameObject temp = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_Content, isDev ? gr_Develop.gameObject : gr_Sales.gameObject);
			AutoContent content = temp.GetComponent<AutoContent>();
			content.Init(this, data);

			if (isDev)
				li_Develop.Add(content);
			else
				li_Sales.Add(content);
		}

		// Nothing in this class turns the page notices on again.
		Noti_Plan.SetActive(false);
		Noti_Sales.SetActive(false);
	}

	public override void Show()
	{
		base.Show();
		ShowPage(true);
	}

	public override void Hide()
	{
		Singleton<OfficeUI>.Instance.btn_Auto_Highlight.SetActive(false);
		base.Hide();

		Singleton<OfficeUI>.Instance.Refresh();
	}

	void ShowPage(bool isDev)
	{
		go_Develop.SetActive(isDev);
		go_Sales.SetActive(!isDev);
		Refresh();
	}

	public void Refresh()
	{
		// The hidden page is refreshed too, so its rows are already current when the page is
		// switched.
		for (int i = 0; i < li_Develop.Count; i++)
			li_Develop[i].Refresh();
		for (int i = 0; i < li_Sales.Count; i++)
			li_Sales[i].Refresh();

		sc_Develop.ResetPosition();
		gr_Develop.Reposition();
		sc_Sales.ResetPosition();
		gr_Sales.Reposition();
	}

	void Onclick(GameObject go)
	{
		if (btn_Close == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
		else if (btn_Plan == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			ShowPage(true);
		}
		else if (btn_Sales == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			ShowPage(false);
		}
	}
}
