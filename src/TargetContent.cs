/*
 * A selectable sell-target entry: Init binds it to a table row and its parent, Refresh enables the
 * button only at a high enough product level, and a click reports this entry to the parent.
 */
using app;
using UI;
using UnityEngine;

public class TargetContent : MonoBehaviour
{
	private Plan_TargetSelectUI parentScp;
	public SellTarget data;
	public GameObject btn_This;
	public UILabel lb_Target;
	public UISprite sp_Icon;

	public void Init(Plan_TargetSelectUI parent, int nIndex)
	{
		UIEventListener.Get(this.btn_This).onClick = new UIEventListener.VoidDelegate(this.Onclick);
		this.parentScp = parent;
		this.data = Singleton<TableDataManager>.Instance.m_SellTarget[nIndex];
		this.sp_Icon.spriteName = this.data.iconName;
	}

	public void Refresh()
	{
		// The button is disabled while the company's ProductLevel is below needLevel; the name
		// label is set the same way in both cases.
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.ProductLevel < this.data.needLevel)
		{
			this.btn_This.GetComponent<UIButton>().isEnabled = false;
			this.lb_Target.text = Singleton<TableDataManager>.Instance.GetLocalizeText(this.data.nameLI);
		}
		else
		{
			this.btn_This.GetComponent<UIButton>().isEnabled = true;
			this.lb_Target.text = Singleton<TableDataManager>.Instance.GetLocalizeText(this.data.nameLI);
		}
	}

	private void Onclick(GameObject go)
	{
		if (this.btn_This == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001, false);
			this.parentScp.SelectTarget(this);
		}
		// Runs for any clicked object, after the selection when the click was on this button.
		Singleton<TutorialManager>.Instance.CheckTutorialButton(go);
	}
}
