/*
 * The id overload looks both texts up and hands them to the string overload, which opens the
 * popup, labels it and binds confirm to Onclick on each call.
 */
using UnityEngine;

/// <summary>
/// A title and a reason, closed by its confirm button.
/// </summary>
public class WarningPopup : Popup
{
	public UILabel lb_Title;
	public UILabel lb_Desc;
	public GameObject btn_Confirm;
	public UILabel lb_Confirm;

	public void Show(int title, int desc)
	{
		Show(Singleton<TableDataManager>.Instance.GetLocalizeText(title), Singleton<TableDataManager>.Instance.GetLocalizeText(desc));
	}

	public void Show(string title, string desc)
	{
		base.Show();

		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
		lb_Title.text = title;
		lb_Desc.text = desc;
	}

	public void Onclick(GameObject go)
	{
		if(btn_Confirm == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Hide();
		}
		// Every click, not only confirm, is passed on to the tutorial check.
		Singleton<TutorialManager>.Instance.CheckTutorialButton(go);
	}
}
