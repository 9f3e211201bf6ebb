using UnityEngine;

/// <summary>
/// A pooled effect over a character: it shows for the time it is given and then goes back to its
/// pool. A time of -1 (the click effects) plays the effect once.
/// </summary>
public class EffectManager : MonoBehaviour
{
    // 한 번 재생 시간 (초)
    public float m_PlayTime = 1.0f;

    private float m_KeepTime;
    private float m_Delta;

    public void Init(float _time)
    {
        m_KeepTime = _time;
        m_Delta = 0f;
    }

    void Update()
    {
        m_Delta += Time.deltaTime;

        float endTime = (m_KeepTime < 0f) ? m_PlayTime : m_KeepTime;
        if (m_Delta >= endTime)
        {
            Singleton<ObjectPool>.Instance.Restore(gameObject);
        }
    }
}
