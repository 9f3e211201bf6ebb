/*
 * Init binds the row to one table row and its buy button; Refresh, which AutoUI calls on every
 * page change, reads the company's saved autos to set the level, the cost and the lock. Onclick
 * and BuyAuto reuse those cached values, so they act on the state of the last Refresh. Buying goes
 * through a confirm popup, takes the gold off locally, then asks the server; the reply updates the
 * working employee, redraws the whole tab and checks the matching quest.
 */
using UnityEngine;

/// <summary>
/// One auto of 17_Auto in AutoUI: its level, and the gold to open it (level 0) or to raise it, for
/// an employee the company has hired.
/// </summary>
public class AutoContent : MonoBehaviour
{
	AutoUI parentScp;
	public AutoData data;

	public UISprite sp_Icon;
	public UILabel lb_Name;
	public UILabel lb_Level;
	public UILabel lb_Cost;
	public UISprite sp_Cost;
	public UILabel lb_Buy;
	public GameObject btn_Buy;
	public GameObject go_Lock;
	public GameObject go_Noti;

	int level;
	long cost;

	public void Init(AutoUI _parentScp, AutoData _data)
	{
		gameObject.SetActive(true);

		parentScp = _parentScp;
		data = _data;
		UIEventListener.Get(btn_Buy).onClick = Onclick;

		lb_Name.text = Singleton<TableDataManager>.Instance.GetLocalizeText(data.nameLI);
		sp_Icon.spriteName = data.iconName;

		go_Noti.SetActive(false);
	}

	public void Refresh()
	{
		CompanyManager.CompanyInfo info = Singleton<CompanyManager>.Instance.m_MyCompanyInfo;
		AutoInfo auto = info.List_Auto.Find(r => r.Auto_Id == data.id);
		// No saved AutoInfo means level 0, so the cost is openGold; at level 3 the cost is
		// lvUpGold, the same at every level.
		level = (auto != null) ? auto.Level : 0;
		cost = (level == 0) ? data.openGold : data.lvUpGold;

		lb_Level.text = "Lv." + level + "/" + data.maxLv;
		// 고용하지 않은 사원의 자동은 잠금
		go_Lock.SetActive(info.List_SawonInfo.Find(r => (int)r.id == data.targetId) == null);

		Singleton<UtilityTools>.Instance.SetLabelColor(lb_Cost, 0, sp_Cost);
		if (level >= data.maxLv)
		{
			lb_Buy.text = Singleton<TableDataManager>.Instance.GetLocalizeText(340);
			lb_Cost.text = "-";
		}
		else
		{
			lb_Buy.text = Singleton<TableDataManager>.Instance.GetLocalizeText(level == 0 ? 610 : 611);
			lb_Cost.text = cost.ToString("N0");
		}
	}

	void Onclick(GameObject go)
	{
		if (btn_Buy == go)
		{
			// A locked or maxed row only plays the refusal sound.
			if (go_Lock.activeSelf || level >= data.maxLv)
			{
				Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
				return;
			}

			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Singleton<PopupManager>.Instance.pop_UseGoods.Show(GoodsType.Gold, level == 0 ? 610 : 611, 612, cost, BuyAuto);
		}
	}

	void BuyAuto()
	{
		if (!Singleton<CompanyManager>.Instance.CheckGoods(GoodsType.Gold, cost))
			return;

		// The gold comes off before the server request; Del_BuyAuto runs only as its callback.
		Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Gold, -cost);
		Singleton<NetworkManager>.Instance.Req_Auto_Buy(data.id, Del_BuyAuto);
	}

	void Del_BuyAuto()
	{
		// A working employee takes the new level at once (Sawon.SetAuto reads List_Auto).
		Sawon sawon = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_Sawon.Find(r => (int)r.m_SSIF.id == data.targetId);
		if (sawon != null)
			sawon.SetAuto();

		parentScp.Refresh();
		Singleton<PopupManager>.Instance.pop_Check.Show(108);

		// Any type but Dev counts toward the sales quest.
		if (data.type == AutoType.Dev)
			Singleton<QuestManager>.Instance.CheckQuest_Auto_Develop();
		else
			Singleton<QuestManager>.Instance.CheckQuest_Auto_Sales();
	}
}
