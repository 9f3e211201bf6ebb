/*
 * Asks a question given as strings or localize ids; the id overload looks both up and calls the
 * string overload. Unlike the spending and warning popups, its clicks are not passed to the
 * tutorial check.
 */
using UnityEngine;

/// <summary>
/// A question with confirm and cancel; confirm closes it and runs the callback.
/// </summary>
public class YesNoPopup : Popup
{
	public UILabel lb_Title;
	public UILabel lb_Desc;
	public GameObject btn_Confirm;
	public UILabel lb_Confirm;
	public GameObject btn_Cancel;
	public UILabel lb_Cancel;

	public delegate void del_CallBack();
	/// <summary>
	/// Overwritten by each Show; a null callback makes confirm only close the popup.
	/// </summary>
	del_CallBack del_Yes;

	public void Show(int title, int desc, del_CallBack _del_Yes)
	{
		Show(Singleton<TableDataManager>.Instance.GetLocalizeText(title), Singleton<TableDataManager>.Instance.GetLocalizeText(desc), _del_Yes);
	}

	public void Show(string title, string desc, del_CallBack _del_Yes)
	{
		base.Show();

		del_Yes = _del_Yes;
		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		UIEventListener.Get(btn_Cancel).onClick = Onclick;
		lb_Title.text = title;
		lb_Desc.text = desc;
		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
		lb_Cancel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(14);
	}

	public void Onclick(GameObject go)
	{
		if(btn_Confirm == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Hide();

			// The callback runs after Hide, so it finds this popup already closed and may open
			// another.
			if(del_Yes != null)
				del_Yes();
		}
		else if(btn_Cancel == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
	}
}
