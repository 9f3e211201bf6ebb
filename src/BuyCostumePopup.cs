/*
 * Confirmation dialog for buying a costume. Show wires both buttons, fills the labels from the
 * given CostumeData, picks the cost style and description by its buyType, stores the callback and
 * only then shows the popup. Confirm hides the popup and calls the callback; cancel only hides it.
 * Of the data fields, only m_CostumeData is set here.
 */
using UnityEngine;

public class BuyCostumePopup : Popup
{
	public UILabel lb_BuyQuestions;
	public UILabel lb_BuyName;
	public UILabel lb_BuyInfo;
	public UILabel lb_BuyCost;
	public UILabel lb_BuyDesc;
	
	public GameObject btn_Confirm;
	public GameObject btn_Cancel;
	
	public UILabel lb_Confirm;
	public UILabel lb_Cancel;
	
	public UISprite sp_BuyIcon;
	
	public UISprite sp_Icon;
	
	public Goods m_Goods;
	public CostumeData m_CostumeData;
	public ObjectData m_ObjectData;
	public OfficeData m_OfficeData;
	public SellPlace m_SellPlace;
	
	public delegate void del_CallBack();
	/// <summary>
	/// Replaced on each Show and called by confirm.
	/// </summary>
	del_CallBack del_Yes;

	public void Show(CostumeData _data, del_CallBack _del_Yes)
	{
		// onClick is assigned, not added to, so showing the popup again keeps one handler per
		// button.
		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		UIEventListener.Get(btn_Cancel).onClick = Onclick;

		lb_BuyQuestions.text = Singleton<TableDataManager>.Instance.GetLocalizeText(351);
		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(107);
		lb_Cancel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(14);

		m_CostumeData = _data;
		del_Yes = _del_Yes;

		lb_BuyName.text = Singleton<TableDataManager>.Instance.GetLocalizeText(m_CostumeData.nameLI);
		lb_BuyInfo.text = Singleton<CompanyManager>.Instance.FindStatString(m_CostumeData.Stat);

		// Gold passes 0, Cash passes 1 and UnionPoint passes 4 to SetLabelColor. Only Cash appends
		// text 473 to the description. Any other buyType leaves lb_BuyDesc as it was before.
		switch(m_CostumeData.buyType)
		{

		case GoodsType.Gold:
			Singleton<UtilityTools>.Instance.SetLabelColor(lb_BuyCost, 0, sp_BuyIcon);
			lb_BuyDesc.text = Singleton<TableDataManager>.Instance.GetLocalizeText(m_CostumeData.descLI);
			break;

		case GoodsType.Cash:
			Singleton<UtilityTools>.Instance.SetLabelColor(lb_BuyCost, 1, sp_BuyIcon);
			lb_BuyDesc.text = Singleton<TableDataManager>.Instance.GetLocalizeText(m_CostumeData.descLI) + Singleton<TableDataManager>.Instance.GetLocalizeText(473);
			break;

		case GoodsType.UnionPoint:
			Singleton<UtilityTools>.Instance.SetLabelColor(lb_BuyCost, 4, sp_BuyIcon);
			lb_BuyDesc.text = Singleton<TableDataManager>.Instance.GetLocalizeText(m_CostumeData.descLI);
			break;
		}

		// "n0" adds group separators and no decimals; in an en-US culture, 12500 becomes 12,500.
		lb_BuyCost.text = m_CostumeData.buyCost.ToString("n0");

		sp_Icon.spriteName = m_CostumeData.iconName;

		base.Show();
	}

	void Onclick(GameObject go)
	{
		if(btn_Confirm == go)
		{
			Singleton<SoundManager>.Instance.PlaySound (SoundType.Click_001, false);
			Hide();
			// Hide runs first, so the callback runs with this popup already hidden.
			del_Yes();

		}else if(btn_Cancel == go)
		{
			Singleton<SoundManager>.Instance.PlaySound (SoundType.Click_002, false);
			Hide();
		}
	}


}
