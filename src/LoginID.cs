/*
 * Shows a prompt with an email already filled in, and on confirm sends it for a user check. The
 * input must be between 1 and 50 characters. Otherwise a warning is shown and the prompt stays
 * open. Show reassigns the click handler each time rather than adding to it.
 */
using UnityEngine;

public class LoginID : MonoBehaviour
{
	public UILabel lb_Title;
	public UILabel lb_SelectName;
	public UILabel lb_Confirm;
	public GameObject btn_Confirm;
	public UILabel lb_InputField;

	public void Show(string email)
	{
		lb_InputField.text = email;
		UIEventListener.Get(btn_Confirm).onClick = this.Onclick;
		lb_Title.text = TableDataManager.Instance.GetLocalizeText(453);
		lb_SelectName.text = TableDataManager.Instance.GetLocalizeText(454);
		lb_Confirm.text = TableDataManager.Instance.GetLocalizeText(13);
		gameObject.SetActive(true);
	}

	void Onclick(GameObject go)
	{
		if (btn_Confirm == go)
		{
			// Length is measured on the label text, so the same value is checked and then sent.
			if (lb_InputField.text.Length > 50)
			{
				PopupManager.Instance.pop_Warning.Show(TableDataManager.Instance.GetLocalizeText(90),
				                                   string.Format(TableDataManager.Instance.GetLocalizeText(88), 50)
			                                   );
				Debug.LogError("너무 긴 이름이 들어옴");
				return;
			}
			else if (lb_InputField.text.Length == 0)
			{
				PopupManager.Instance.pop_Warning.Show(90, 89);
				Debug.LogError("이름을 입력하세요;;");
				return;
			}

			NetworkManager.Instance.Req_UserCheck(lb_InputField.text);

			// The prompt hides right after the request is sent, without waiting for a reply.
			gameObject.SetActive(false);
		}
	}

}
