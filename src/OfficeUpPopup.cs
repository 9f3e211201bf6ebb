using UnityEngine;

/// <summary>
/// Shown after the office upgrade: the new office, its staff count and the objects it opens.
/// </summary>
public class OfficeUpPopup : Popup
{
	public UILabel lb_Title;
	public UISprite sp_Icon;
	public UILabel lb_Name;
	public UILabel lb_Info;
	public GameObject btn_Confirm;
	public UILabel lb_Confirm;

	public void Init()
	{
		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(335);
		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
	}

	public override void Show()
	{
		eOffice office = Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Office;
		OfficeData data = Singleton<TableDataManager>.Instance.m_OfficeData.Find(r => r.id == office);

		lb_Name.text = Singleton<TableDataManager>.Instance.GetLocalizeText(data.nameLI);
		lb_Info.text = Singleton<CompanyManager>.Instance.OpenObjectName(office, data.sawonCount);
		sp_Icon.spriteName = data.Img;

		base.Show();
		Singleton<SoundManager>.Instance.PlaySound(SoundType.ObjectLevelUp2);

		Singleton<QuestManager>.Instance.CheckQuest_OfficeUp();
		// The office tutorial waits for this popup (Office_Wait_EndOfficeUp), then points at btn_Confirm.
		Singleton<TutorialManager>.Instance.NextStep();
	}

	void Onclick(GameObject go)
	{
		if (btn_Confirm == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Hide();
		}

		Singleton<TutorialManager>.Instance.CheckTutorialButton(go);
	}
}
