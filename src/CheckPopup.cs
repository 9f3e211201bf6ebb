using UnityEngine;

/// <summary>
/// Notice box with a single confirm button; the callback set with the title runs once when the box
/// is hidden.
/// </summary>
public class CheckPopup : Popup
{
	public UILabel lb_Title;
	public GameObject btn_Confirm;
	public UILabel lb_Confirm;
	public delegate void del_CallBack();
	del_CallBack del_Yes;
	
	public void Show(int title)
	{
		// The int and plain string overloads do not clear del_Yes; Hide clears it before calling
		// it.
		base.Show();

		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
		
		lb_Title.gameObject.SetActive(true);
		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(title);
	}

	public void Show(string title)
	{
		base.Show();
		
		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
		
		lb_Title.gameObject.SetActive(true);
		lb_Title.text = title;
	}

	public void Show(string title, del_CallBack _del)
	{
		// Set before base.Show so the callback is in place before the window opens.
		del_Yes = _del;

		base.Show();
		
		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
		
		lb_Title.gameObject.SetActive(true);
		lb_Title.text = title;
	}
	
	public void Onclick(GameObject go)
	{
		if(btn_Confirm == go)
		{
			Singleton< SoundManager >.Instance.PlaySound( SoundType.Click_001, false );
			Hide();
		}

		// The tutorial check is skipped while a scene is loading.
		if(!BackButtonManager.Instance.isLoadScene())
		{
			Singleton<TutorialManager>.Instance.CheckTutorialButton (go);
		}
	}

	public override void Hide()
	{
		base.Hide ();

		// Runs on every hide, not only on confirm, and is cleared before it runs so it runs only once
		// for each Show, and a callback that shows this popup again keeps its own.
		if(del_Yes != null)
		{
			del_CallBack del = del_Yes;
			del_Yes = null;

			del();
		}
	}
}
