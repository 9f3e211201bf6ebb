/*
 * Init binds all five buttons to Onclick, loads both sound flags from SecurityPlayerPrefs into
 * SoundManager and draws the labels. A toggle flips its flag, saves it as 1 or 0 under the same
 * key and redraws through Refresh. The coupon button sends the code. Del_Coupon runs with the
 * reply: it clears the field, refreshes the top bar and starts the reward popups, gold before
 * cash.
 */
using UnityEngine;

/// <summary>
/// Options: music and sound effects on or off (SoundManager), kept between runs; a coupon code
/// (Req_Coupon_Put), whose goods the reply credits and NetworkManager warns of a bad one; and the
/// way to the post box.
/// </summary>
public class OptionPopup : Popup
{
	public UILabel lb_Title;
	public GameObject btn_BGM;
	public UILabel lb_BGM;
	public GameObject btn_Effect;
	public UILabel lb_Effect;
	public UIInput ip_Coupon;
	public GameObject btn_Coupon;
	public UILabel lb_Coupon;
	public GameObject btn_Post;
	public UILabel lb_Post;
	public GameObject btn_Close;
	public UILabel lb_Close;

	public void Init()
	{
		UIEventListener.Get(btn_BGM).onClick = Onclick;
		UIEventListener.Get(btn_Effect).onClick = Onclick;
		UIEventListener.Get(btn_Coupon).onClick = Onclick;
		UIEventListener.Get(btn_Post).onClick = Onclick;
		UIEventListener.Get(btn_Close).onClick = Onclick;

		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(708);
		lb_Coupon.text = Singleton<TableDataManager>.Instance.GetLocalizeText(713);
		lb_Post.text = Singleton<TableDataManager>.Instance.GetLocalizeText(715);
		lb_Close.text = Singleton<TableDataManager>.Instance.GetLocalizeText(376);

		// The sound settings of the last run.
		Singleton<SoundManager>.Instance.m_isBGM = SecurityPlayerPrefs.GetInt("Option_BGM", 1) == 1;
		// A key that was never saved reads as 1, so on a first run music and effects are both on.
		Singleton<SoundManager>.Instance.m_isEffect = SecurityPlayerPrefs.GetInt("Option_Effect", 1) == 1;
		Refresh();
	}

	/// <summary>
	/// Each label is its setting's name, a space, then text 711 when on or 712 when off; it reads
	/// SoundManager's flags, so run it after they change.
	/// </summary>
	void Refresh()
	{
		lb_BGM.text = Singleton<TableDataManager>.Instance.GetLocalizeText(709) + " " + Singleton<TableDataManager>.Instance.GetLocalizeText(Singleton<SoundManager>.Instance.m_isBGM ? 711 : 712);
		lb_Effect.text = Singleton<TableDataManager>.Instance.GetLocalizeText(710) + " " + Singleton<TableDataManager>.Instance.GetLocalizeText(Singleton<SoundManager>.Instance.m_isEffect ? 711 : 712);
	}

	void Onclick(GameObject go)
	{
		if (btn_BGM == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			// The flag is flipped before it is saved, so the stored value is the new state.
			Singleton<SoundManager>.Instance.m_isBGM = !Singleton<SoundManager>.Instance.m_isBGM;
			SecurityPlayerPrefs.SetInt("Option_BGM", Singleton<SoundManager>.Instance.m_isBGM ? 1 : 0);
			Refresh();
		}
		else if (btn_Effect == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Singleton<SoundManager>.Instance.m_isEffect = !Singleton<SoundManager>.Instance.m_isEffect;
			SecurityPlayerPrefs.SetInt("Option_Effect", Singleton<SoundManager>.Instance.m_isEffect ? 1 : 0);
			Refresh();
		}
		else if (btn_Coupon == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			// The code is trimmed before sending; the field keeps the typed text until Del_Coupon
			// empties it.
			Singleton<NetworkManager>.Instance.Req_Coupon_Put(ip_Coupon.value.Trim(), Del_Coupon);
		}
		else if (btn_Post == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			// This popup is not hidden, so it stays open under the post box.
			Singleton<OfficeUI>.Instance.Popup_Post.Show();
		}
		else if (btn_Close == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
	}

	/// <summary>
	/// The reply has set the goods and the coupon's reward (Reword_Money, Reword_Cash).
	/// </summary>
	void Del_Coupon()
	{
		ip_Coupon.value = string.Empty;
		Singleton<MainUI>.Instance.Refresh_GNB();

		// Gold comes first and passes Show_CashReward as the popup's callback; with no gold the
		// cash step runs at once. For example, gold 500 and cash 0 give one gold popup and nothing
		// after it.
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Reword_Money > 0)
			Singleton<PopupManager>.Instance.pop_RewardPopup.Show(GoodsType.Gold, 71, (int)Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Reword_Money, string.Empty, Show_CashReward);
		else
			Show_CashReward();
	}

	void Show_CashReward()
	{
		// This is the end of the chain: it passes a null callback, and a cash reward of zero or
		// less shows nothing.
		if (Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Reword_Cash > 0)
			Singleton<PopupManager>.Instance.pop_RewardPopup.Show(GoodsType.Cash, 71, Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Reword_Cash, string.Empty, null);
	}
}
