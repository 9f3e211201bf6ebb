using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lists the sale targets. Picking one stores it and moves to the project name step.
/// </summary>
public class Plan_TargetSelectUI : MonoBehaviour
{
	public ProductMakeUI parentScp;
	public UILabel lb_Title;
	public GameObject go_Contents;
	public UIGrid gr_Grid;

	public List<TargetContent> li_Contents = new List<TargetContent>();

	/// <summary>
	/// One entry per m_SellTarget; ends inactive, Show turns it on.
	/// </summary>
	public void Init()
	{
		if(!gameObject.activeSelf)
			gameObject.SetActive(true);

		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(10);

		for(int i=0; i<Singleton<TableDataManager>.Instance.m_SellTarget.Count; i++)
		{
			GameObject instanceObjc = Singleton<UtilityTools>.Instance.Instantiate_Parent(go_Contents,gr_Grid.gameObject);
			TargetContent content = instanceObjc.GetComponent<TargetContent>();
			content.Init(this,i);
			li_Contents.Add(content);
		}
		gr_Grid.Reposition();

		gameObject.SetActive(false);
	}

	void Refresh()
	{
		for(int i=0; i<li_Contents.Count; i++)
		{
			li_Contents[i].Refresh();
		}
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

	public void SelectTarget(TargetContent content)
	{
		Singleton<CompanyManager>.Instance.m_MyCompanyInfo.SelectTarget = content.data;
		Hide();
		parentScp.ChangeStep(ProductStep.Plan_ProjectName);
	}
}
