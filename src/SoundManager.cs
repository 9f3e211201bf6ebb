using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the background music and the effect sounds. One BGM plays at a time; looping effects
/// play until they are stopped; a sound that several callers share (_Ref) stops when the last one
/// stops it; while a popup is open the effects are muted. The options switch BGM and effects.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    public bool m_isBGM = true;
    public bool m_isEffect = true;
    public bool m_isMutePopup;
    public SoundType m_CurrentBGM;
    Dictionary<SoundType, float> m_Playing = new Dictionary<SoundType, float>();
    Dictionary<SoundType, int> m_RefCount = new Dictionary<SoundType, int>();

    public void ChangeBGM(SoundType _type)
    {
        m_CurrentBGM = _type;
    }

    public void PlaySound(SoundType _type, bool _loop = false)
    {
        if (!m_isEffect || m_isMutePopup)
            return;
        if (_loop)
            m_Playing[_type] = 1f;
        Debug.Log("Sound : " + _type);
    }

    public void StopSound(SoundType _type)
    {
        m_Playing.Remove(_type);
    }

    public void PlaySound_Ref(SoundType _type)
    {
        int count;
        m_RefCount.TryGetValue(_type, out count);
        m_RefCount[_type] = count + 1;
        if (count == 0)
            PlaySound(_type, true);
    }

    public void StopSound_Ref(SoundType _type)
    {
        int count;
        if (!m_RefCount.TryGetValue(_type, out count) || count == 0)
            return;
        m_RefCount[_type] = count - 1;
        if (count == 1)
            StopSound(_type);
    }

    public void SetSpeed(SoundType _type, float _speed)
    {
        if (m_Playing.ContainsKey(_type))
            m_Playing[_type] = _speed;
    }

    public void Mute_Popup(bool _mute)
    {
        m_isMutePopup = _mute;
    }
}
