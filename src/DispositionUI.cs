/*
 * Shows the company's current office tier and current sale place, shows one row per owned object,
 * and buys the next office or sale place. Init must run once before use: it wires the buttons,
 * prepares the skill popup and builds one ObjectContent row per ObjectType value. Refresh reads
 * the current and next entries from the tables and binds each visible row by its index in
 * List_Object. An office purchase sends one object-buy request for each object the new grade
 * opens. It counts their callbacks in nAck and nAckMax before Del_BuyOffice rebuilds the office
 * and refreshes the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DispositionUI : Popup
{

	public UILabel lb_Inventory;	
	public GameObject btn_Close;

	/// <summary>
	/// Rows are created once in Init. Refresh indexes them by position in List_Object, so it relies
	/// on there being at least as many rows as owned objects.
	/// </summary>
	public List<ObjectContent> li_Contents = new List<ObjectContent>();
	/// <summary>
	/// Set by Refresh. NextOfficeData stays null at the top office tier, and the office upgrade
	/// click then does nothing.
	/// </summary>
	OfficeData CurrentOfficeData;
	OfficeData NextOfficeData;

	public UISprite sp_OfficeIcon;
	public UILabel lb_OfficeName;
	public UILabel lb_SawonCount;
	public UILabel lb_OfficeUp;
	public GameObject btn_OfficeUp;
	/// <summary>
	/// Set by Refresh from the number of owned sale places. NextSPData is null once every table
	/// entry is owned.
	/// </summary>
	SellPlace CurrentSPData;
	SellPlace NextSPData;
	public UISprite sp_SPIcon;
	public UILabel lb_SPName;
	public UILabel lb_SPInfo;

	public UILabel lb_SPUp;
	public GameObject btn_SPUp;

	public GameObject btn_Skill;
	public SkillUIPopup pop_Skill;

	public GameObject go_Content;
	public UIScrollView sc_View;
	public UIGrid gr_Grid;

	public GameObject Noti_Office;
	public GameObject Noti_SalePlace;

	/// <summary>
	/// Count the callbacks of the object-buy requests sent by BuyOffice. Del_BuyOffice runs when
	/// nAck reaches nAckMax.
	/// </summary>
	int nAckMax;
	int nAck;

	public void Init()
	{
		UIEventListener.Get(btn_Close).onClick = this.Onclick;

		UIEventListener.Get(btn_Skill).onClick = this.Onclick;
		UIEventListener.Get(btn_OfficeUp).onClick = this.Onclick;
		UIEventListener.Get(btn_SPUp).onClick = this.Onclick;

		lb_Inventory.text = TableDataManager.Instance.GetLocalizeText(132);	//목록
		pop_Skill.Init();

		// For example, an enum with 5 values gives 5 rows, whether or not that many objects are
		// owned.
		int count = Enum.GetValues(typeof(ObjectType)).Length;
		for (int i = 0; i < count; i++)
		{
			GameObject temp = UtilityTools.Instance.Instantiate_Parent(go_Content, gr_Grid.gameObject);
			ObjectContent content = temp.GetComponent<ObjectContent>();
			content.Init(this);
			li_Contents.Add(content);
		}
		Noti_Office.SetActive(false);
		Noti_SalePlace.SetActive(false);
	}

	public void Refresh(bool objecteffect = false)
	{
		// The next office is the table row whose id is one above the current one. For example,
		// current id 2 looks up id 3, and there is none at the top tier.
		CurrentOfficeData = TableDataManager.Instance.m_OfficeData.Find(r => r.id == CompanyManager.Instance.m_MyCompanyInfo.Office);

		NextOfficeData = TableDataManager.Instance.m_OfficeData.Find(r => (int)r.id == (int)CompanyManager.Instance.m_MyCompanyInfo.Office + 1);

		if (NextOfficeData != null)
		{
			lb_OfficeUp.text = TableDataManager.Instance.GetLocalizeText(335);
		}
		else
		{
			lb_OfficeUp.text = TableDataManager.Instance.GetLocalizeText(340);
		}
		lb_OfficeName.text = TableDataManager.Instance.GetLocalizeText(CurrentOfficeData.nameLI);

		lb_SawonCount.text = CompanyManager.Instance.OpenObjectName(CompanyManager.Instance.m_MyCompanyInfo.Office, CurrentOfficeData.sawonCount);

		sp_OfficeIcon.spriteName = CurrentOfficeData.Img;


		// Sale places are treated as bought in table order, and at least one must be owned. With 2
		// owned, the current one is m_SellPlace[1] and the next is m_SellPlace[2], if the table
		// has more than 2 entries.
		CurrentSPData = TableDataManager.Instance.m_SellPlace[CompanyManager.Instance.m_MyCompanyInfo.List_SalePlace.Count - 1];
		if (TableDataManager.Instance.m_SellPlace.Count > CompanyManager.Instance.m_MyCompanyInfo.List_SalePlace.Count)
		{
			NextSPData = TableDataManager.Instance.m_SellPlace[CompanyManager.Instance.m_MyCompanyInfo.List_SalePlace.Count];
			lb_SPUp.text = TableDataManager.Instance.GetLocalizeText(336);
		}
		else
		{
			NextSPData = null;
			lb_SPUp.text = TableDataManager.Instance.GetLocalizeText(340);
		}


		lb_SPName.text = TableDataManager.Instance.GetLocalizeText(CurrentSPData.nameLI);
		lb_SPInfo.text = TableDataManager.Instance.GetLocalizeText(CurrentSPData.infoLI);
		sp_SPIcon.spriteName = CurrentSPData.iconName;

		// Hiding every row first keeps rows beyond the owned count hidden after the list shrinks
		// or a row is reused.
		for (int i = 0; i < li_Contents.Count; i++)
		{
			li_Contents[i].gameObject.SetActive(false);
		}

		for (int i = 0; i < CompanyManager.Instance.m_MyCompanyInfo.List_Object.Count; i++)
		{
			li_Contents[i].gameObject.SetActive(true);
			li_Contents[i].Refresh(i);
		}
		// Also updates the objects in the current office scene, so the scene matches the panel.
		MainManager.Instance.Current_Office.Object_Set();
	}

	public override void Show()
	{
		// Refreshing before base.Show means the popup never appears with stale labels.
		Refresh();
		base.Show();
	}
	public override void Hide()
	{
		OfficeUI.Instance.btn_Disposition_Highlight.SetActive(false);
		base.Hide();

		// OfficeUI is refreshed after hiding, so it reflects any purchase made here.
		OfficeUI.Instance.Refresh();
	}
	public void Onclick(GameObject go)
	{
		if (btn_Close == go)
		{
			SoundManager.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
		else if (btn_Skill == go)
		{
			SoundManager.Instance.PlaySound(SoundType.Click_001);
			pop_Skill.Show();
		}
		else if (btn_OfficeUp == go)
		{
			//최대 업글
			if (NextOfficeData == null)
			{
				// At the top tier the click returns early, with no sound and no tutorial check.
				return;
			}

			SoundManager.Instance.PlaySound(SoundType.Click_001);

			// At LV1, the office upgrade is only allowed during the office tutorial step.
			// Otherwise a message is shown instead.
			if (CompanyManager.Instance.m_MyCompanyInfo.TutoPrograss != TutorialPrograss.Office && CompanyManager.Instance.m_MyCompanyInfo.Office == eOffice.LV1)
			{
				PopupManager.Instance.pop_Check.Show(TableDataManager.Instance.GetLocalizeText(338));
				return;
			}

			// BuyOffice is handed to the purchase popup as its callback, together with the next
			// office's data.
			PopupManager.Instance.pop_BuyOffice.Show(335, 339, NextOfficeData, BuyOffice);
		}
		else if (btn_SPUp == go)
		{
			if (NextSPData == null)
			{
				return;
			}

			SoundManager.Instance.PlaySound(SoundType.Click_001);

			// With only one sale place owned, buying the next one is only allowed during the
			// sale-place tutorial step.
			if (CompanyManager.Instance.m_MyCompanyInfo.TutoPrograss != TutorialPrograss.SalePlace &&
					CompanyManager.Instance.m_MyCompanyInfo.List_SalePlace.Count == 1)
			{
				PopupManager.Instance.pop_Check.Show(TableDataManager.Instance.GetLocalizeText(189));
				return;
			}

			//구매 절차
			PopupManager.Instance.pop_BuyOffice.Show(350, 341, NextSPData, BuySellPlace);
		}

		// Reached by every branch that does not return early, including close and skill.
		TutorialManager.Instance.CheckTutorialButton(go);
	}

	/// <summary>
	/// During the office tutorial step the upgrade is free: neither checked nor charged.
	/// </summary>
	void BuyOffice()
	{
		// The goods check is skipped only during the office tutorial step.
		if (CompanyManager.Instance.m_MyCompanyInfo.TutoPrograss != TutorialPrograss.Office &&
				!CompanyManager.Instance.CheckGoods(NextOfficeData.buyGold, NextOfficeData.buyCash, 0, 0))
		{
			return;
		}

		if (CompanyManager.Instance.m_MyCompanyInfo.TutoPrograss != TutorialPrograss.Office)
			CompanyManager.Instance.AddGoods(-NextOfficeData.buyGold, -NextOfficeData.buyCash, 0, 0, false);
		// The office is raised locally before the rank request, so GetOfficeGrade below already
		// returns the new grade.
		CompanyManager.Instance.m_MyCompanyInfo.Office++;
		NetworkManager.Instance.Req_Company_Put_OfficeRank();

		// The grade is 1-based, so grade - 1 indexes m_OfficeData. li_openObject maps each object
		// type to the object id to buy at that grade.
		Dictionary<ObjectType, int> openObjects = TableDataManager.Instance.m_OfficeData[CompanyManager.Instance.GetOfficeGrade() - 1].li_openObject;
		nAck = 0;
		nAckMax = openObjects.Count;
		// With nothing to buy, no callback would ever arrive, so the upgrade is finished at once.
		if (openObjects.Count == 0)
		{
			Del_BuyOffice();
		}
		else
		{
			foreach (KeyValuePair<ObjectType, int> pair in openObjects)
			{
				// Each request reports back through CheckAckCount. For 3 objects, Del_BuyOffice
				// runs on the third callback.
				NetworkManager.Instance.Req_Object_Buy((int)pair.Key, pair.Value, CheckAckCount);
				ObjectInfo.SetChangeObjectEffect(pair.Key);
			}
		}
	}

	void CheckAckCount()
	{
		nAck++;
		// The counter is reset before finishing, so a later upgrade starts counting from zero.
		if (nAck >= nAckMax)
		{
			nAck = 0;
			Del_BuyOffice();
		}
	}

	void Del_BuyOffice()
	{
		// Rebuilds the office for the new level, then refreshes this panel and shows the office-up
		// popup.
		MainManager.Instance.SetOffice(CompanyManager.Instance.m_MyCompanyInfo.Office);
		Refresh();
		OfficeUI.Instance.Popup_OfficeUp.Show();
	}

	void BuySellPlace()
	{
		// Goods are checked, then deducted locally before the request is sent. Del_SalePlaceBuy
		// runs as the request's callback.
		if (!CompanyManager.Instance.CheckGoods(NextSPData.buyGold, NextSPData.buyCash, 0, 0))
		{
			return;
		}

		CompanyManager.Instance.AddGoods(-NextSPData.buyGold, -NextSPData.buyCash, 0, 0, false);
		NetworkManager.Instance.Req_SalePlace_Buy(NextSPData.id, Del_SalePlaceBuy);
	}

	void Del_SalePlaceBuy()
	{
		// The refresh moves CurrentSPData to the newly bought place, once the owned list has
		// grown.
		Refresh();
		PopupManager.Instance.pop_Check.Show(108);
		SoundManager.Instance.PlaySound(SoundType.ObjectLevelUp2);
		QuestManager.Instance.CheckQuest_SalePlaceBuy();
	}
}
