using UnityEngine;

/// <summary>
/// The office's event buttons: the award or business fair that is waiting, the M&amp;A battle that
/// an event found, and the union sales. GameEventManager.CheckEventButton shows the bar while a
/// plan type is being chosen.
/// </summary>
public class EventButton : MonoBehaviour
{
    public GameObject btn_Event;
    public GameObject btn_MnABattle;
    public GameObject btn_UnionSales;

    public void Init()
    {
        UIEventListener.Get(btn_Event).onClick = Onclick;
        UIEventListener.Get(btn_MnABattle).onClick = Onclick;
        UIEventListener.Get(btn_UnionSales).onClick = Onclick;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// On while an award or a business fair waits to be opened.
    /// </summary>
    public void Set_Award(bool isOn)
    {
        btn_Event.SetActive(isOn);
    }

    /// <summary>
    /// On while the rival picked by MnAUI.MatchingRandom waits to be challenged.
    /// </summary>
    public void Set_MnABattle(bool isOn)
    {
        btn_MnABattle.SetActive(isOn);
    }

    void Onclick(GameObject go)
    {
        if (btn_Event == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            Singleton<GameEventManager>.Instance.ShowButtonPopup();
        }
        else if (btn_MnABattle == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            Singleton<GameEventManager>.Instance.isRandomMnA = false;
            Singleton<GameEventManager>.Instance.CheckEventButton();
            // The rival is already in MnAUI.MatchingTarget; the start screen takes it from there.
            Singleton<MainUI>.Instance.ShowMnAUI();
            Singleton<MnAUI>.Instance.MnAStart.Show();
        }
        else if (btn_UnionSales == go)
        {
            Singleton<SoundManager>.Instance.PlaySound(SoundType.Click_001);
            Singleton<OfficeUI>.Instance.Popup_UnionSales.Show();
        }
    }
}
