using UnityEngine;

/// <summary>
/// How selling works, shown when the first sale starts. A tap on it closes it and moves the
/// tutorial on.
/// </summary>
public class Tutorial_SellInfoMationUI : MonoBehaviour
{
	public GameObject btn_Close;

	public void Show()
	{
		UIEventListener.Get(btn_Close).onClick = Onclick;
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void Onclick(GameObject go)
	{
		if (btn_Close == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Hide();
			Singleton<TutorialManager>.Instance.NextStep();
		}
	}
}
