/*
 * One skill row in SkillUIPopup, filled from m_SkillData at a given index. Init builds the labels
 * once, including the text naming the product item whose productLevel equals the skill's
 * openLevel. Refresh updates the click-count label, and it shows the lock label only while the
 * company's product level is below openLevel.
 */
using UnityEngine;
public class SkillContent : MonoBehaviour
{
	public UISprite sp_Icon;
	public UILabel lb_Type;
	public UILabel lb_Name;
	public UILabel lb_Info;
	public GameObject btn_This;

	SkillData data;
	public UILabel lb_Equip;
	public UILabel lb_Time;

	public void Init(int nIndex)
	{
		data = TableDataManager.Instance.m_SkillData[nIndex];
		UIEventListener.Get(btn_This).onClick = this.Onclick;

		// Find returns the first product item with that level, so one item is expected per open
		// level.
		ProductItem itemdata = TableDataManager.Instance.m_ProductItem.Find(r => r.productLevel == data.openLevel);
		lb_Equip.text = string.Format(TableDataManager.Instance.GetLocalizeText(331), TableDataManager.Instance.GetLocalizeText(itemdata.nameLI));
		lb_Type.text = TableDataManager.Instance.GetLocalizeText(data.kind);
		lb_Name.text = TableDataManager.Instance.GetLocalizeText(data.nameLI);
		lb_Info.text = TableDataManager.Instance.GetLocalizeText(180) + "\n" + TableDataManager.Instance.GetLocalizeText(data.DescLI);
		sp_Icon.spriteName = data.iconName;

		Refresh();
	}

	void Onclick(GameObject go)
	{
		if (btn_This == go)
		{

		}
	}

	public void Refresh()
	{
		// Dev_3 and Sale_3 read click count 2, and every other skill reads click count 1.
		if (data.skill == SkillType.Dev_3 || data.skill == SkillType.Sale_3)
		{
			lb_Time.text = SkillButtonManager.Instance.GetClickCount(2).ToString();
		}
		else
		{
			lb_Time.text = SkillButtonManager.Instance.GetClickCount(1).ToString();
		}

		if (CompanyManager.Instance.m_MyCompanyInfo.ProductLevel < data.openLevel)
		{
			lb_Equip.gameObject.SetActive(true);
		}
		else
		{
			lb_Equip.gameObject.SetActive(false);
		}

	}

}
