using UnityEngine;

/// <summary>
/// A new player names the company: the name typed in goes to the server with the Play Games id
/// (Req_NewCompany). An empty or too long name is refused; a name that the server already has gets
/// its notice from NetworkManager, and the screen stays open for another.
/// </summary>
public class SelectCompanyName : MonoBehaviour
{
	public UILabel lb_Title;
	public UIInput ip_Name;
	public GameObject btn_Confirm;
	public UILabel lb_Confirm;

	public void Show()
	{
		UIEventListener.Get(btn_Confirm).onClick = this.Onclick;
		lb_Title.text = TableDataManager.Instance.GetLocalizeText(700);
		lb_Confirm.text = TableDataManager.Instance.GetLocalizeText(13);
		ip_Name.value = string.Empty;
		gameObject.SetActive(true);
	}

	void Onclick(GameObject go)
	{
		if (btn_Confirm == go)
		{
			string name = ip_Name.value.Trim();
			if (name.Length > 9)
			{
				PopupManager.Instance.pop_Warning.Show(TableDataManager.Instance.GetLocalizeText(90),
				                                   string.Format(TableDataManager.Instance.GetLocalizeText(88), 9));
				return;
			}
			else if (name.Length == 0)
			{
				PopupManager.Instance.pop_Warning.Show(90, 89);
				return;
			}

			SoundManager.Instance.PlaySound(SoundType.Click_001, false);
			NetworkManager.Instance.Req_NewCompany(name, CompanyManager.Instance.m_MyCompanyInfo.Company_Email);
		}
	}
}
