/*
 * Show picks title text 600 or 601 by the success flag, fills the name and stat, rebinds confirm
 * to Onclick and only then opens the popup; confirm plays a click and closes it.
 */
using UnityEngine;

/// <summary>
/// Result of a costume upgrade: success with the stat it adds, or failure.
/// </summary>
public class UpgradeResultPopup : Popup
{
	public UILabel lb_Title;
	public UILabel lb_Name;
	public UILabel lb_Stat;
	public GameObject btn_Confirm;
	public UILabel lb_Confirm;

	public void Show(bool isSuccess, string _name, int _upStat)
	{
		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);

		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(isSuccess ? 600 : 601);
		lb_Name.text = _name;
		// A failure leaves the stat line empty instead of "+0"; a success with _upStat 3 reads
		// "+3".
		lb_Stat.text = isSuccess ? "+" + _upStat.ToString() : string.Empty;

		base.Show();
	}

	void Onclick(GameObject go)
	{
		if (btn_Confirm == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Hide();
		}
	}
}
