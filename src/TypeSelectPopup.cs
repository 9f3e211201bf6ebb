/*
 * Lists the product types for selection and advances the parent flow when one is chosen. Init
 * builds one TypeContent per product-type row and leaves the popup hidden. Show re-activates it
 * and refreshes each entry. Each call to Init appends a new set of entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class TypeSelectPopup : MonoBehaviour
{
	public ProductMakeUI parentScp;
	public UILabel lb_Title;
	public GameObject go_Contents;
	public UIScrollView sc_View;
	public UIGrid gr_Grid;

	public List<TypeContent> li_Contents = new List<TypeContent>();

	public void Init()
	{
		if(!gameObject.activeSelf)
			gameObject.SetActive(true);

		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(8);

		for(int i=0; i<Singleton<TableDataManager>.Instance.m_ProductType.Count; i++)
		{
			GameObject instanceObjc = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_Contents,gr_Grid.gameObject);
			TypeContent content = instanceObjc.GetComponent<TypeContent>();
			content.Init(this,i);
			li_Contents.Add(content);
		}
		sc_View.ResetPosition();
		gr_Grid.Reposition();

		gameObject.SetActive(false);
	}

	void Refresh()
	{
		// Loops over the table count and indexes li_Contents with it, so Init must have run
		// against the same table.
		for(int i=0; i<Singleton<TableDataManager>.Instance.m_ProductType.Count; i++)
		{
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

	public void Onclick_Contents(TypeContent go)
	{
		// Stores the clicked entry's data as the company's selected type before the flow moves to
		// item selection.
		Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectType = go.data;
		Hide();
		parentScp.ChangeStep(ProductStep.Plan_ItemSelect);
	}
}
