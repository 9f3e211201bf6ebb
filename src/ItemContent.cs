using UnityEngine;

/// <summary>
/// One product item in the item list, with the best grade it has sold at. Items past the next
/// product level are shown but disabled.
/// </summary>
public class ItemContent : MonoBehaviour
{
	private ItemSelectPopup parentScp;
	public ProductItem data;
	public GameObject btn_This;
	public UISprite sp_Icon;
	public UILabel lb_Name;
	public UILabel lb_Grade;
	public GameObject go_Block;
	public GameObject go_Noti;

	public void Init(ItemSelectPopup parent, int nIndex)
	{
		UIEventListener.Get(this.btn_This).onClick = new UIEventListener.VoidDelegate(this.Onclick);
		this.parentScp = parent;
		this.data = Singleton<TableDataManager>.Instance.m_ProductItem[nIndex];
		this.sp_Icon.spriteName = this.data.iconName;
		this.lb_Name.text = Singleton<TableDataManager>.Instance.GetLocalizeText(this.data.nameLI);
		this.go_Noti.SetActive(false);
	}

	public void Refresh()
	{
		// As with the types, the item of the next level opens one level early: selling it raises
		// the level.
		bool isOpen = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel >= this.data.productLevel - 1;
		this.btn_This.GetComponent<UIButton>().isEnabled = isOpen;
		this.go_Block.SetActive(!isOpen);

		SalesInfo record = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.List_SalesInfo.Find(r => r.itemId == this.data.id);
		this.lb_Grade.text = (record == null) ? string.Empty : this.parentScp.parentScp.GetStarText(record.grade);
	}

	private void Onclick(GameObject go)
	{
		if (this.btn_This == go)
		{
			// The item that would raise the level is refused during M&A, as its type is in TypeContent.
			if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel == this.data.productLevel - 1 && Singleton<CompanyManager>.Instance.m_MyCompanyInfo.isMnA)
			{
				Singleton<PopupManager>.Instance.pop_Check.Show(0x16D);
				return;
			}
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001, false);
			this.parentScp.Onclick_Contents(this);
		}
		Singleton<TutorialManager>.Instance.CheckTutorialButton(go);
	}
}
