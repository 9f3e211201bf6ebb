/*
 * Skill list popup. Init runs once and creates one SkillContent row per m_SkillData entry, in
 * table order. Show refreshes every row, shows the popup, then resets the scroll view and
 * repositions the grid after a short wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillUIPopup : Popup {

	public GameObject btn_Close;
	public UILabel lb_Title;

	public GameObject go_SkillContents;

	public UIScrollView sc_View_Skill;
	public UIGrid gr_Grid_Skill;
	List<SkillContent> li_Skill = new List<SkillContent>();

	public void Init()
	{
		lb_Title.text = TableDataManager.Instance.GetLocalizeText(80);
		UIEventListener.Get(btn_Close).onClick = this.Onclick;

		for (int i = 0; i < TableDataManager.Instance.m_SkillData.Count; i++)
		{
			GameObject temp = UtilityTools.Instance.Instantiate_Parent(go_SkillContents, gr_Grid_Skill.gameObject);
			SkillContent content = temp.GetComponent<SkillContent>();
			content.Init(i);
			li_Skill.Add(content);
		}
	}

	public void Refresh()
	{
		for (int i = 0; i < li_Skill.Count; i++)
		{
			li_Skill[i].Refresh();
		}
	}

	IEnumerator Reposition_Grid()
	{
		// The short wait lets ResetPosition and Reposition run after base.Show has taken effect.
		yield return new WaitForSeconds(0.01f);
		sc_View_Skill.ResetPosition();
		gr_Grid_Skill.Reposition();
	}


	public override void Show()
	{
		Refresh();
		base.Show();
		// Started after base.Show, so the coroutine runs on the shown popup.
		StartCoroutine(Reposition_Grid());
	}
	public void Onclick(GameObject go)
	{
		if (btn_Close == go)
		{
			SoundManager.Instance.PlaySound(SoundType.Click_001);
			Hide();
		}
	}
	
}
