/*
 * A product-type entry in a type selection popup. Init binds it to a table row, and Refresh shows
 * the type's title icon and a lock overlay based on product level. A click passes the entry to the
 * parent only after two checks. The previous type's title must have enough stars. A type one level
 * above the current product level is also refused while isMnA is set.
 */
using app;
using UI;
using UnityEngine;

public class TypeContent : MonoBehaviour
{
	private TypeSelectPopup parentScp;
	public ProductType data;
	public UISprite sp_Icon;
	public UISprite sp_Title;
	public UILabel lb_PlaceName;
	public UILabel lb_Type;
	public GameObject btn_This;
	public GameObject go_Block;
	public GameObject go_Noti;

	private void Awake()
	{
		// The click handler is set once on Awake; Init only rebinds the data.
		UIEventListener.Get(this.btn_This).onClick = new UIEventListener.VoidDelegate(this.Onclick);
	}

	public void Init(TypeSelectPopup parent, int nIndex)
	{
		this.parentScp = parent;
		this.data = Singleton<TableDataManager>.Instance.m_ProductType[nIndex];
		this.sp_Icon.spriteName = this.data.iconName;
		this.lb_PlaceName.text = Singleton<TableDataManager>.Instance.GetLocalizeText(this.data.nameLI);
		this.lb_Type.text = Singleton<TableDataManager>.Instance.GetLocalizeText(0x91) + " " + this.data.productLevel;
		this.go_Noti.SetActive(false);
	}

	public void Refresh()
	{
		TypeTitleInfo typeTitleInfo = Singleton<CompanyManager>.Instance.GetTypeTitleInfo(this.data.id);
		// A zero bonus hides the title icon.
		if (typeTitleInfo.Bonus == 0)
		{
			this.sp_Title.gameObject.SetActive(false);
		}
		else
		{
			this.sp_Title.gameObject.SetActive(true);
			this.sp_Title.spriteName = typeTitleInfo.IconName;
		}
		// Locked while ProductLevel is below productLevel minus 1; a type with productLevel 3
		// unlocks at ProductLevel 2. The type label is red while locked and green otherwise.
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel < this.data.productLevel - 1)
		{
			this.go_Block.SetActive(true);
			this.lb_Type.color = Singleton<UtilityTools>.Instance.GetNomalizeColor(235, 120, 120);
		}
		else
		{
			this.go_Block.SetActive(false);
			this.lb_Type.color = Singleton<UtilityTools>.Instance.GetNomalizeColor(125, 235, 120);
		}
	}

	private void Onclick(GameObject go)
	{
		if (this.btn_This == go)
		{
			if (!this.FindBeforeTypeTitle())
			{
				Singleton<PopupManager>.Instance.pop_Warning.Show(0x9B, 0xBF);
				return;
			}
			// At exactly one level below the type, selection is refused with a check popup while
			// isMnA is set.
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

	private bool FindBeforeTypeTitle()
	{
		// These two types need no previous title.
		if (this.data.id == eProductType.RoadSideService || this.data.id == eProductType.DailySupplies)
		{
			return true;
		}
		// Relies on enum order: id minus 1 is taken as the preceding type, whose title needs at
		// least 24 stars.
		TypeTitleInfo typeTitleInfo = Singleton<CompanyManager>.Instance.GetTypeTitleInfo(this.data.id - 1);
		return typeTitleInfo.StarCount >= 24;
	}
}
