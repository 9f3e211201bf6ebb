using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Wardrobe of one employee: a WardrobeContent card per costume of the employee's gender (buy, equip,
/// unequip), and the upgrade of the costume worn, step by step from 25_UpgradeCostume.
/// </summary>
public class WardrobePopup : Popup
{
	public UILabel lb_Title;
	public GameObject btn_Close;

	public UILabel lb_CostumeName;
	public UILabel lb_CostumeStat;
	public UILabel lb_UpgradeInfo;
	public UILabel lb_UpgradeCost;
	public UISprite sp_UpgradeCost;
	public UILabel lb_Upgrade;
	public GameObject btn_Upgrade;

	public GameObject go_Content;
	public UIScrollView sc_View;
	public UIGrid gr_Grid;
	public List<WardrobeContent> li_Contents = new List<WardrobeContent>();

	public CostumeUpgradePopup pop_CostumeUpgrade;

	SawonInfoPopup parentScp;
	SSIF data;
	UpgradeCostume nextUpgrade;

	public void Init(SawonInfoPopup _parentScp)
	{
		parentScp = _parentScp;
		UIEventListener.Get(btn_Close).onClick = Onclick;
		UIEventListener.Get(btn_Upgrade).onClick = Onclick;

		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(67);
		lb_Upgrade.text = Singleton<TableDataManager>.Instance.GetLocalizeText(474);

		pop_CostumeUpgrade.Init();
		pop_CostumeUpgrade.Hide();

		// One card per costume row, built once; Refresh_List shows the ones of the employee's gender.
		for (int i = 0; i < Singleton<TableDataManager>.Instance.m_CostumeData.Count; i++)
		{
			GameObject temp = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_Content, gr_Grid.gameObject);
			WardrobeContent content = temp.GetComponent<WardrobeContent>();
			content.Init(this, Singleton<TableDataManager>.Instance.m_CostumeData[i]);
			li_Contents.Add(content);
		}
	}

	public void Show(SSIF _data)
	{
		data = _data;
		base.Show();
		Refresh_List();
	}

	public override void Hide()
	{
		base.Hide();
		// The shared character model goes back under the info layout.
		parentScp.SetParentTransform(parentScp.tr_InfoPopup);
	}

	public void Refresh_List()
	{
		for (int i = 0; i < li_Contents.Count; i++)
		{
			bool isShow = li_Contents[i].data.gender == data.SawonTable.P_Kind;
			li_Contents[i].gameObject.SetActive(isShow);
			if (isShow)
				li_Contents[i].Refresh(data);
		}
		sc_View.ResetPosition();
		gr_Grid.Reposition();

		int plus = data.FindCostumePlus();
		lb_CostumeName.text = Singleton<TableDataManager>.Instance.GetLocalizeText(data.CostumeTableData.nameLI) + " +" + plus;

		// The costume's own stats plus the upgrade bonus, which counts for A_Plan to D_Sale as in SSIF.GetFinalStat.
		SWST stat = new SWST();
		stat.Copy(data.CostumeTableData.Stat);
		int upStat = data.GetCostume_UpgradeStat();
		stat.A_Plan += upStat;
		stat.B_Product += upStat;
		stat.C_Social += upStat;
		stat.D_Sale += upStat;
		lb_CostumeStat.text = Singleton<CompanyManager>.Instance.FindStatString(stat);

		// Upgrade row N-1 holds the step to plus N, so the next step from plus p is row p.
		nextUpgrade = plus < Singleton<TableDataManager>.Instance.m_UpgradeCostume.Count ? Singleton<TableDataManager>.Instance.m_UpgradeCostume[plus] : null;
		Singleton<UtilityTools>.Instance.SetLabelColor(lb_UpgradeCost, 0, sp_UpgradeCost);
		if (nextUpgrade != null)
		{
			lb_UpgradeInfo.text = string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(602), nextUpgrade.chance, nextUpgrade.upStat);
			lb_UpgradeCost.text = nextUpgrade.cost.ToString("N0");
		}
		else
		{
			lb_UpgradeInfo.text = Singleton<TableDataManager>.Instance.GetLocalizeText(340);
			lb_UpgradeCost.text = "-";
		}
	}

	/// <summary>
	/// Called once the server has put the costume on (WardrobeContent's callbacks).
	/// </summary>
	public void EquipCostume(CostumeData _data)
	{
		Sawon sawon = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Find(r => r.m_SSIF.id == data.id);
		if (sawon != null)
			sawon.SetCostume(_data.fileName);

		parentScp.Refresh();
		parentScp.SetParentTransform(parentScp.tr_Wardrobe);
		Refresh_List();
	}

	/// <summary>
	/// The server has put the table's default body back on, which SSIF now holds.
	/// </summary>
	public void UnEquipCostume()
	{
		EquipCostume(data.CostumeTableData);
	}

	void Onclick(GameObject go)
	{
		if (btn_Close == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
		else if (btn_Upgrade == go)
		{
			// 최대 강화
			if (nextUpgrade == null)
				return;

			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			pop_CostumeUpgrade.Show(this, lb_CostumeName.text, nextUpgrade.cashCost);
		}
	}

	/// <summary>
	/// Pays the step: cash makes it certain, gold succeeds with the row's chance in percent. Only a
	/// success goes to the server.
	/// </summary>
	public void UpgradeCheck(bool isCash)
	{
		bool isSuccess;
		if (isCash)
		{
			Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Cash, -nextUpgrade.cashCost);
			isSuccess = true;
		}
		else
		{
			if (!Singleton<CompanyManager>.Instance.CheckGoods(GoodsType.Gold, nextUpgrade.cost))
				return;

			Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Gold, -nextUpgrade.cost);
			isSuccess = Random.Range(0, 100) < nextUpgrade.chance;
		}

		if (isSuccess)
		{
			Singleton<NetworkManager>.Instance.Req_CostumeReinforce(Del_Upgrade, data.id, data.GetCostume());
		}
		else
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.StatDown);
			Singleton<OfficeUI>.Instance.Popup_UpgradeResult.Show(false, lb_CostumeName.text, 0);
		}
	}

	void Del_Upgrade()
	{
		int upStat = nextUpgrade.upStat;
		data.UpgradeCostume();

		SWST addStat = new SWST();
		addStat.A_Plan = upStat;
		addStat.B_Product = upStat;
		addStat.C_Social = upStat;
		addStat.D_Sale = upStat;
		parentScp.Start_StatUpAnimation(addStat);
		parentScp.SetParentTransform(parentScp.tr_Wardrobe);
		Refresh_List();

		Singleton<SoundManager>.Instance.PlaySound(SoundType.StatUp);
		Singleton<OfficeUI>.Instance.Popup_UpgradeResult.Show(true, lb_CostumeName.text, upStat);
	}
}
