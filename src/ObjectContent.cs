/*
 * One object row in DispositionUI. Init runs once with the parent panel, and Refresh(i) binds the
 * row to the company's i-th owned object. The next level is the ObjectData entry whose id is one
 * higher. Buying it deducts goods locally, sends the request and, in the callback, refreshes the
 * whole parent panel.
 */
using UnityEngine;
using System;

public class ObjectContent : MonoBehaviour
{
	DispositionUI parentScp;
	public Item_Object data;
	ObjectData nextData;

	public UISprite sp_Icon;
	public UILabel lb_Level;
	public UILabel lb_Name;
	public UILabel lb_Info;
	public UILabel lb_LevelUp;
	public UILabel lb_LevelUpCost;
	public UISprite sp_CostIcon;
	public GameObject btn_LevelUp;
	public GameObject go_Noti;

	int ObjectIndex;

	public void Init(DispositionUI _parentScp)
	{
		parentScp = _parentScp;
		UIEventListener.Get(btn_LevelUp).onClick = this.Onclick;
		lb_LevelUp.text = TableDataManager.Instance.GetLocalizeText(337);

		go_Noti.SetActive(false);
	}
	public void Refresh(int i)
	{
		ObjectIndex = i;
		data = CompanyManager.Instance.m_MyCompanyInfo.List_Object[i];
		sp_Icon.spriteName = data.table.iconName;
		lb_Name.text = TableDataManager.Instance.GetLocalizeText(data.table.nameLI);
		lb_Info.text = CompanyManager.Instance.ObjectInfoText(data.table, false);
		SetLevel();
		GetNextLevelCost();
	}
	
	public void GetNextLevelCost()
	{
		// Returns null at the maximum level, which shows "-" and makes the level-up click do
		// nothing but log.
		nextData = TableDataManager.Instance.m_ObjectData.Find(r => r.id == data.id + 1);
		if (nextData != null)
		{
			if (nextData.buyCash > 0)
			{
				// Passes 1 when the price is in cash and 0 otherwise, so the cost icon matches the
				// currency shown.
				UtilityTools.Instance.SetLabelColor(null, 1, sp_CostIcon);
				lb_LevelUpCost.text = nextData.buyCash.ToString("N0");
            }
			else
			{
				UtilityTools.Instance.SetLabelColor(null, 0, sp_CostIcon);
				lb_LevelUpCost.text = nextData.buyGold.ToString("N0");
            }
		}
		else
		{
			//최대 레벨
			if (data.table.buyCash > 0)
			{
				UtilityTools.Instance.SetLabelColor(null, 1, sp_CostIcon);
				lb_LevelUpCost.text = "-";
			}
			else
			{
				UtilityTools.Instance.SetLabelColor(null, 0, sp_CostIcon);
				lb_LevelUpCost.text = "-";
			}
		}
	}
	public void SetLevel()
	{
		// The level is the last digit of the id. For example, id 23 shows Lv.3.
		int level = data.id % 10;
		lb_Level.text = "Lv." + level;
	}

	public void Onclick(GameObject go)
	{
		if (btn_LevelUp == go)
		{
			if (nextData != null)
			{
				SoundManager.Instance.PlaySound(SoundType.Click_001);

				PopupManager.Instance.pop_BuyOffice.Show(343, 344, nextData, BuyObject);
			}
			else
			{
				Debug.Log("최대 레벨!!");
			}

		}
	}

	void BuyObject()
	{
		if (!CompanyManager.Instance.CheckGoods(nextData.buyGold, nextData.buyCash, 0, 0))
		{
			return;
		}

		CompanyManager.Instance.AddGoods(-nextData.buyGold, -nextData.buyCash, 0, 0, false);
		NetworkManager.Instance.Req_Object_Buy((int)data.table.Type, nextData.id, BuyFunc);
		// Called right after the request, not in its callback.
		ObjectInfo.SetChangeObjectEffect(data.table.Type);
	}

	void BuyFunc()
	{
		// Refreshing the parent rebinds every row, including this one, to the updated object list.
		parentScp.Refresh(true);
		PopupManager.Instance.pop_Check.Show(108);
		SoundManager.Instance.PlaySound(SoundType.ObjectLevelUp2);
		QuestManager.Instance.CheckQuest_ObjectUp_TV();
	}
}
