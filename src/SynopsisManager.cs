using UnityEngine;

/// <summary>
/// The story told before the game, shown by a tap on the title; a tap on it goes on to the sign-in
/// (TableLoadManager.Next).
/// </summary>
public class SynopsisManager : MonoBehaviour
{
	public UILabel lb_Synopsis;
	public GameObject btn_Next;
	public UILabel lb_Next;

	public void Show()
	{
		UIEventListener.Get(btn_Next).onClick = Onclick;
		lb_Synopsis.text = TableDataManager.Instance.GetLocalizeText(702);
		lb_Next.text = TableDataManager.Instance.GetLocalizeText(703);
		gameObject.SetActive(true);
	}

	void Onclick(GameObject go)
	{
		if (btn_Next == go)
		{
			SoundManager.Instance.PlaySound(SoundType.Click_001, false);
			gameObject.SetActive(false);
			TableLoadManager.instans.Next();
		}
	}
}
