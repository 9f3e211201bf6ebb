/*
 * Opens a confirm-or-cancel popup priced in one goods type; confirm closes it and then runs the
 * stored callback, cancel only closes it. Every click that reaches Onclick is also passed to the
 * tutorial manager's button check.
 */
using UnityEngine;

/// <summary>
/// Asks before spending: the currency, its amount, and confirm and cancel. The caller checks the
/// money in its callback.
/// </summary>
public class UseGoodsPopup : Popup
{
	public UILabel lb_Title;
	public UILabel lb_Desc;
	public UISprite sp_Goods;
	public UILabel lb_Price;
	public GameObject btn_Confirm;
	public UILabel lb_Confirm;
	public GameObject btn_Cancel;
	public UILabel lb_Cancel;

	public delegate void del_CallBack();
	/// <summary>
	/// Replaced on every Show, so only the latest caller's callback runs; a null callback makes
	/// confirm just close the popup.
	/// </summary>
	del_CallBack del_Yes;

	public void Show(GoodsType _type, int title, int desc, long _price, del_CallBack _del_Yes)
	{
		base.Show();

		del_Yes = _del_Yes;
		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		UIEventListener.Get(btn_Cancel).onClick = Onclick;
		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(title);
		lb_Desc.text = Singleton<TableDataManager>.Instance.GetLocalizeText(desc);
		lb_Price.text = _price.ToString("n0");
		Singleton<UtilityTools>.Instance.SetLabelColor(lb_Price, (int)_type, sp_Goods);
		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
		lb_Cancel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(14);
	}

	public void Onclick(GameObject go)
	{
		if(btn_Confirm == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Hide();

			if(del_Yes != null)
				del_Yes();
		}
		else if(btn_Cancel == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
		// Runs for every click, confirm, cancel or any other object, after the popup's own
		// handling.
		Singleton<TutorialManager>.Instance.CheckTutorialButton(go);
	}
}
