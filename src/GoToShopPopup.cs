/*
 * Short-of-currency popup whose title and body come from localize indexes that the caller passes
 * in. Confirm closes it and opens the shop; cancel only closes it.
 */
using UnityEngine;

/// <summary>
/// Short of gold or cash: tells so, and its confirm button leads to the shop.
/// </summary>
public class GoToShopPopup : Popup
{
	public UILabel lb_Title;
	public UILabel lb_Desc;
	public GameObject btn_Confirm;
	public UILabel lb_Confirm;
	public GameObject btn_Cancel;
	public UILabel lb_Cancel;

	public void Show(int title, int desc)
	{
		base.Show();

		// Both buttons share one handler, which tells them apart by the clicked object. Assigning
		// onClick replaces the handler, so repeated Show calls do not stack handlers.
		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		UIEventListener.Get(btn_Cancel).onClick = Onclick;
		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(title);
		lb_Desc.text = Singleton<TableDataManager>.Instance.GetLocalizeText(desc);
		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
		lb_Cancel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(14);
	}

	public void Onclick(GameObject go)
	{
		if(btn_Confirm == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Hide();
			Singleton<MainUI>.Instance.ShowShopUI_GoShopPopup();
			Singleton<MainUI>.Instance.OnShop();
		}
		else if(btn_Cancel == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
	}
}
