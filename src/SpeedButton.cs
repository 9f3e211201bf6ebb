using UnityEngine;

/// <summary>
/// Shown while planning and selling: doubles the game clock, or puts it back. ProductMakeUI sets
/// the speed back to 1 at each result.
/// </summary>
public class SpeedButton : MonoBehaviour
{
	public GameObject btn_Speed;
	public UILabel lb_Speed;

	void Awake()
	{
		UIEventListener.Get(btn_Speed).onClick = Onclick;
	}

	public void Show()
	{
		gameObject.SetActive(true);
		Refresh();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void Refresh()
	{
		lb_Speed.text = "x" + Time.timeScale;
	}

	void Onclick(GameObject go)
	{
		if (btn_Speed == go)
		{
			Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
			Time.timeScale = (Time.timeScale == 1f) ? 2f : 1f;
			Refresh();
		}
	}
}
