using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lists the product items of the chosen type. Picking one stores it and moves to the material
/// amount.
/// </summary>
public class ItemSelectPopup : MonoBehaviour
{
	public ProductMakeUI parentScp;
	public UILabel lb_Title;
	public GameObject go_Contents;
	public UIScrollView sc_View;
	public UIGrid gr_Grid;

	public List<ItemContent> li_Contents = new List<ItemContent>();

	/// <summary>
	/// Builds one entry per m_ProductItem, so li_Contents[i] is item i whatever its type, as the
	/// quest markers and the tutorial expect.
	/// </summary>
	public void Init()
	{
		if(!gameObject.activeSelf)
			gameObject.SetActive(true);

		for(int i=0; i<Singleton<TableDataManager>.Instance.m_ProductItem.Count; i++)
		{
			GameObject instanceObjc = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_Contents,gr_Grid.gameObject);
			ItemContent content = instanceObjc.GetComponent<ItemContent>();
			content.Init(this,i);
			li_Contents.Add(content);
		}
		sc_View.ResetPosition();
		gr_Grid.Reposition();

		gameObject.SetActive(false);
	}

	void Refresh()
	{
		ProductType type = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectType;
		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(type.nameLI);

		// Only the items of the chosen type are shown; the grid lays out the active ones.
		for(int i=0; i<li_Contents.Count; i++)
		{
			li_Contents[i].gameObject.SetActive(li_Contents[i].data.productType_id == type.id);
			li_Contents[i].Refresh();
		}

		sc_View.ResetPosition();
		gr_Grid.Reposition();
	}

	public void Show()
	{
		gameObject.SetActive(true);
		Refresh();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Onclick_Contents(ItemContent go)
	{
		Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectItem = go.data;
		Hide();
		parentScp.ChangeStep(ProductStep.Production_MaterialSelect);
	}
}
