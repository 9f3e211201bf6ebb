using UnityEngine;

/// <summary>
/// Shown once a screenshot has been taken (AddFunc_Manager.Capture): share hands the picture on
/// through the phone (Native_Brige.ShareFuntion).
/// </summary>
public class ScreenShotPopup : Popup
{
	public UILabel lb_Title;
	public GameObject btn_Share;
	public UILabel lb_Share;
	public GameObject btn_Close;
	public UILabel lb_Close;

	public void Init()
	{
		UIEventListener.Get(btn_Share).onClick = Onclick;
		UIEventListener.Get(btn_Close).onClick = Onclick;

		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(718);
		lb_Share.text = Singleton<TableDataManager>.Instance.GetLocalizeText(719);
		lb_Close.text = Singleton<TableDataManager>.Instance.GetLocalizeText(376);
	}

	void Onclick(GameObject go)
	{
		if (btn_Share == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Native_Brige.ShareFuntion();
			Hide();
		}
		else if (btn_Close == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
	}
}
