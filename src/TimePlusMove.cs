using UnityEngine;

/// <summary>
/// The "+time" that flies from where it was won to the timer bar and adds its seconds there: to the
/// plan's timer when it is dev time, else to the sale's.
/// </summary>
public class TimePlusMove : MonoBehaviour
{
    public UILabel lb_Time;

    private Vector3 m_StartPos;
    private Vector3 m_EndPos;
    private float m_Speed;
    private int m_Value;
    private bool m_isDevTime;
    private float m_Rate;

    /// <summary>
    /// The flight takes 1 / _speed seconds.
    /// </summary>
    public void TimePlusMove_Init(Vector3 _startPos, Vector3 _endPos, float _speed, int _value, bool _isDevTime)
    {
        m_StartPos = _startPos;
        m_EndPos = _endPos;
        m_Speed = _speed;
        m_Value = _value;
        m_isDevTime = _isDevTime;
        m_Rate = 0f;

        lb_Time.text = "+" + _value;
    }

    void Update()
    {
        m_Rate += Time.deltaTime * m_Speed;
        transform.position = Vector3.Lerp(m_StartPos, m_EndPos, m_Rate);

        if (m_Rate >= 1f)
        {
            if (m_isDevTime)
                Singleton<MainUI>.Instance.GPB_Develop.StartCoroutine_Timer_Color(m_Value);
            else
                Singleton<MainUI>.Instance.GPB_Selling.StartCoroutine_Timer_Color(m_Value);

            Singleton<ObjectPool>.Instance.Restore(gameObject);
        }
    }
}
