using UnityEngine;

/// <summary>
/// A bar over a character's head: the work gauge of a staff member, the sale gauge of a walker at
/// the sale place. Its marks show the auto-work, event-character and rage looks.
/// </summary>
public class Gauge : MonoBehaviour
{
    public UISprite sp_Gauge;
    public GameObject go_AutoMode;
    public GameObject go_EventCharMode;
    public GameObject go_RageMode;

    void Awake()
    {
        go_AutoMode.SetActive(false);
        go_EventCharMode.SetActive(false);
        go_RageMode.SetActive(false);
    }

    /// <summary>
    /// 0 is empty, 1 is full.
    /// </summary>
    public void SetGauget(float _value)
    {
        sp_Gauge.fillAmount = _value;
    }

    public float GetGauge()
    {
        return sp_Gauge.fillAmount;
    }

    public void SetDevGauge_AutoMode(bool _auto)
    {
        go_AutoMode.SetActive(_auto);
    }

    public void SetEventCharMode()
    {
        go_EventCharMode.SetActive(true);
    }

    public void SetRageMode(bool _rage)
    {
        go_RageMode.SetActive(_rage);
    }
}
