using UnityEngine;

/// <summary>
/// The pointing hand that asks for a tap on what it follows; over an event character it is the hand
/// that asks for quick taps.
/// </summary>
public class Finger : MonoBehaviour
{
    public GameObject go_Finger;
    public GameObject go_EventFinger;

    private bool m_isEventChar;

    public void Finger_Init(bool _eventChar)
    {
        m_isEventChar = _eventChar;
        Finger_Show(true);
    }

    /// <summary>
    /// Hides the hand only: the object stays taken from the pool until it is restored.
    /// </summary>
    public void Finger_Show(bool _show)
    {
        go_Finger.SetActive(_show && !m_isEventChar);
        go_EventFinger.SetActive(_show && m_isEventChar);
    }
}
