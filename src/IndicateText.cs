using UnityEngine;

/// <summary>
/// A floating text over a character or an object (a score, a buff, a stat): it appears over its
/// target, rises and fades, and goes back to its pool. Its colour tells a gain from a loss.
/// </summary>
public class IndicateText : MonoBehaviour
{
    // 표시 시간 (초)
    public float m_ShowTime = 1.0f;
    // 초당 떠오르는 높이
    public float m_RiseSpeed = 50.0f;

    private UILabel m_Label;
    private Vector3 m_StartPos;
    private float m_Delta;

    /// <summary>
    /// The text itself is set by the caller after this.
    /// </summary>
    public void IndicateText_Init(Transform _target, IndicateTextType _type)
    {
        m_Label = GetComponent<UILabel>();

        // The target is in the world; the text is put over it on the UI.
        transform.position = UIManager.Instance.UICamera.ScreenToWorldPoint(MainManager.Instance.MainCamera.WorldToScreenPoint(_target.position));
        m_StartPos = transform.localPosition;
        m_Delta = 0f;

        switch (_type)
        {
            case IndicateTextType.Speed_Plus:
            case IndicateTextType.Score_Plus:
            case IndicateTextType.Score_Plus_State:
                m_Label.color = Color.yellow;
                break;
            case IndicateTextType.Speed_Minus:
            case IndicateTextType.Score_Minus:
            case IndicateTextType.Score_Minus_State:
                m_Label.color = Color.red;
                break;
            case IndicateTextType.HP_Recovery:
                m_Label.color = new Color(0f, 1f, 0f, 1f);
                break;
            case IndicateTextType.Score_Noraml_State:
                m_Label.color = Color.white;
                break;
        }
    }

    void Update()
    {
        m_Delta += Time.deltaTime;

        transform.localPosition = m_StartPos + new Vector3(0f, m_Delta * m_RiseSpeed, 0f);
        m_Label.alpha = 1f - (m_Delta / m_ShowTime);

        if (m_Delta >= m_ShowTime)
        {
            Singleton<ObjectPool>.Instance.Restore(gameObject);
        }
    }
}
