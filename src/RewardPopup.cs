using UnityEngine;

/// <summary>
/// Shows what was received: the currency, its amount and a line of text. Confirm closes it and
/// runs the callback.
/// </summary>
public class RewardPopup : Popup
{
	public UILabel lb_Title;
	public UILabel lb_Desc;
	public UISprite sp_Goods;
	public UILabel lb_Value;
	public GameObject btn_Confirm;
	public UILabel lb_Confirm;

	public delegate void del_CallBack();
	del_CallBack del_Yes;

	public void Show(GoodsType _type, int title, int _value, string desc, del_CallBack _del_Yes)
	{
		base.Show();

		del_Yes = _del_Yes;
		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(title);
		lb_Desc.text = desc;
		lb_Value.text = _value.ToString("n0");
		Singleton<UtilityTools>.Instance.SetLabelColor(lb_Value, (int)_type, sp_Goods);
		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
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
	}
}
