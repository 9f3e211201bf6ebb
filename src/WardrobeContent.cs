/*
 * Draws one costume card in an employee's wardrobe. Init ties the card to a CostumeData once.
 * Refresh works out from the SSIF record whether that costume is owned and worn. Onclick acts on
 * that result: unowned costumes open a purchase, or a warning when buyType is Disable, and owned
 * ones are equipped or unequipped through the server. A purchase runs in a chain: buy request,
 * list refresh, equip request, then WardrobePopup.EquipCostume and a confirmation.
 */
using UnityEngine;
using Data;
using NetworkList;

public class WardrobeContent : MonoBehaviour 
{
	WardrobePopup parentScp = null;
	
	public UILabel lb_Equip = null;
	public UILabel lb_Name = null;
	public UISprite sp_Icon = null;
	
	public GameObject go_isEquip = null;
	public GameObject go_isHave = null;
	
	public UILabel lb_isBuy = null;
	public UISprite sp_Color = null;
	
	public GameObject btn_This = null;
	
	public CostumeData data = null;
	
	SSIF m_SawonData = null;
	
	/// <summary>
	/// Set only by Refresh; Onclick relies on them, so Refresh must run before the card can be
	/// clicked.
	/// </summary>
	bool isHave = false;
	bool isEquip = false;

	public GameObject go_Noti = null;


	public void Init(WardrobePopup _parent, CostumeData _data)
	{
		lb_Equip.text = TableDataManager.Instance.GetLocalizeText(134);

		UIEventListener.Get(btn_This).onClick = Onclick;


		parentScp = _parent;
		data = _data;
		
		lb_Name.text = TableDataManager.Instance.GetLocalizeText(data.nameLI);
		sp_Icon.spriteName = data.iconName;

		go_Noti.SetActive(false);
	}

	public void Refresh(SSIF _SawonData)
	{
		m_SawonData = _SawonData;
		// No matching List_Costume entry means not owned; the tag text and colour then depend on
		// buyType. go_isHave is shown only for costumes that are not owned.
		Costume pCost = m_SawonData.List_Costume.Find(x => x.id == data.id);
		if(pCost == null)
		{
			//! 없는 경우
			isHave = false;
			if(data.buyType == GoodsType.Disable)
			{
				//! 진급 승급
				lb_isBuy.text = TableDataManager.Instance.GetLocalizeText(449);
				sp_Color.color = Singleton<UtilityTools>.Instance.GetNomalizeColor(131, 38, 38);
			}
			else
			{
				//! 구매
				lb_isBuy.text = TableDataManager.Instance.GetLocalizeText(122);
				sp_Color.color = Singleton<UtilityTools>.Instance.GetNomalizeColor(38, 131, 78);
			}
		}
		else
		{
			//! 있는 경우
			isHave = true;
		}
		
		if(m_SawonData.GetCostume() == data.id)
		{
			//! 장착중
			isEquip = true;
		}
		else
		{
			//! 장착중이 아님
			isEquip = false;
		}
		
		go_isEquip.SetActive(isEquip);
		go_isHave.SetActive(!isHave);

		if (QuestManager.Instance.li_Noti.Exists(r => r == go_Noti))
		{
			if (QuestManager.Instance.isQuestSawon() == m_SawonData.id)
				go_Noti.SetActive(true);
			else
				go_Noti.SetActive(false);
		}
	}

	public void Onclick(GameObject go)
	{
		if(go == btn_This)
		{
			if(!isHave)
			{
				//! 구입
				Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
				if(data.buyType == GoodsType.Disable)
				{
					Singleton<PopupManager>.Instance.pop_Warning.Show(110, 448);
				}
				else
				{
					Singleton<PopupManager>.Instance.pop_BuyCostume.Show(data, BuyCostume);
				}



				return;
			}
			
			if(isEquip)
			{
				Singleton<SoundManager>.Instance.PlaySound(SoundType.UnEquip);
				//! 탈착
				Singleton<NetworkManager>.Instance.Req_Costume_Equip(m_SawonData.id, m_SawonData.SawonTable.Parts_Body, Del_UnEquipCostume);
			}
			else
			{
				//! 장착
				Singleton<SoundManager>.Instance.PlaySound(SoundType.Equip);
				Singleton<NetworkManager>.Instance.Req_Costume_Equip(m_SawonData.id, data.id, Del_EquipCostume);
			}
		}
	}

	void BuyCostume()
	{
		// Returns early when the balance is short. Otherwise the price is deducted locally before
		// the buy request is sent for this employee.
		if (!Singleton<CompanyManager>.Instance.CheckGoods(data.buyType, data.buyCost))
			return;

		Singleton<CompanyManager>.Instance.AddGoods(data.buyType, -data.buyCost, false);
		Singleton<NetworkManager>.Instance.Req_Costume_Buy(data.id, m_SawonData.id, Del_BuyCostume);
	}

	void Del_BuyCostume()
	{
		// After the purchase, the list is redrawn and the new costume is equipped at once.
		parentScp.Refresh_List();
		Singleton<NetworkManager>.Instance.Req_Costume_Equip(m_SawonData.id, data.id, Del_EquipBuy);
	}

	void Del_EquipBuy()
	{
		// Matches Del_EquipCostume, plus a confirmation that only the purchase path shows.
		Singleton<QuestManager>.Instance.CheckQuest_Costume_Wangingeo(data.id);

		parentScp.EquipCostume(data);
		Singleton<PopupManager>.Instance.pop_Check.Show(108);
	}

	void Del_EquipCostume()
	{
		Singleton<QuestManager>.Instance.CheckQuest_Costume_Wangingeo(data.id);
		parentScp.EquipCostume(data);
	}

	void Del_UnEquipCostume()
	{
		// The parent redraws its cards, so each card's isEquip is recomputed by Refresh.
		parentScp.UnEquipCostume();
	}
}
