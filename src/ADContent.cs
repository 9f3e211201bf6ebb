using UnityEngine;

/// <summary>
/// One ad of the ad popup: its button plays the ad (ADPopup.Onclick_Chiled). Once the ad has been
/// watched it cools down for m_CoolTime seconds of game time and shows the time left.
/// </summary>
public class ADContent : MonoBehaviour
{
	public UILabel lb_Name;
	public GameObject btn_Watch;
	public UILabel lb_Watch;
	public GameObject go_Timer;
	public UILabel lb_Timer;

	const int m_CoolTime = 600;

	ADPopup m_Parent;
	int m_Index;
	float m_EndTime;

	public void Init(ADPopup parent, int index)
	{
		m_Parent = parent;
		m_Index = index;

		UIEventListener.Get(btn_Watch).onClick = Onclick;

		lb_Name.text = string.Format(Singleton< TableDataManager >.Instance.GetLocalizeText( 706 ), index + 1);
		lb_Watch.text = Singleton< TableDataManager >.Instance.GetLocalizeText( 707 );

		Refresh();
	}

	public void Refresh()
	{
		int left = (int)System.Math.Ceiling(m_EndTime - Time.time);

		btn_Watch.SetActive(left <= 0);
		go_Timer.SetActive(left > 0);

		if (left > 0)
		{
			lb_Timer.text = Singleton< UtilityTools >.Instance.MakeTimeFromSecond(left);
		}
	}

	public void WatchAD_SetTime()
	{
		m_EndTime = Time.time + m_CoolTime;
		Refresh();
	}

	void Onclick(GameObject go)
	{
		if (go == btn_Watch)
		{
			Singleton< SoundManager >.Instance.PlaySound( SoundType.Click_001, false );
			m_Parent.Onclick_Chiled(m_Index);
		}
	}
}
