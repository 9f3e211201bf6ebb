/*
 * Renames the company: the trimmed input is checked locally for length, sent through
 * NetworkManager, and only the success callback charges 200 cash and applies the name.
 */
using UnityEngine;

/// <summary>
/// Renames the company for 200 cash. An empty or too long name is refused; the server
/// refuses a name that another company has.
/// </summary>
public class RenamePopup : Popup
{
	public UILabel lb_Title;
	public UIInput ip_Name;
	public GameObject btn_Confirm;
	public UILabel lb_Confirm;
	public GameObject btn_Cancel;
	public UILabel lb_Cancel;

	string m_Name;

	public override void Show()
	{
		base.Show();

		// Handlers are rebound on each Show; assignment replaces any earlier handler rather than
		// adding one.
		UIEventListener.Get(btn_Confirm).onClick = Onclick;
		UIEventListener.Get(btn_Cancel).onClick = Onclick;
		lb_Title.text = Singleton<TableDataManager>.Instance.GetLocalizeText(456);
		lb_Confirm.text = Singleton<TableDataManager>.Instance.GetLocalizeText(13);
		lb_Cancel.text = Singleton<TableDataManager>.Instance.GetLocalizeText(14);
		ip_Name.value = string.Empty;
	}

	public void Onclick(GameObject go)
	{
		if(btn_Confirm == go)
		{
			m_Name = ip_Name.value.Trim();
			// Trim runs first, so spaces alone count as empty; length counts UTF-16 chars, so 9
			// pass and 10 are refused.
			if (m_Name.Length == 0)
			{
				Singleton<PopupManager>.Instance.pop_Warning.Show(90, 89);
				return;
			}
			if (m_Name.Length > 9)
			{
				Singleton<PopupManager>.Instance.pop_Warning.Show(Singleton<TableDataManager>.Instance.GetLocalizeText(90),
					string.Format(Singleton<TableDataManager>.Instance.GetLocalizeText(88), 9));
				return;
			}
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Singleton<NetworkManager>.Instance.Req_CompanyRename(Del_Rename, m_Name);
		}
		else if(btn_Cancel == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_002);
			Hide();
		}
	}

	void Del_Rename()
	{
		// The cost is taken and the name changed only here, once the request succeeds; MainUI then
		// redraws the name.
		Singleton<CompanyManager>.Instance.AddGoods(GoodsType.Cash, -200L);
		Singleton<CompanyManager>.Instance.m_MyCompanyInfo.Company_Name = m_Name;
		Singleton<MainUI>.Instance.Refresh_Name();
		Hide();
	}
}
