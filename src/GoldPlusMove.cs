using UnityEngine;

/// <summary>
/// The "+gold" that flies from where it was won to the money icon and pays its gold there.
/// </summary>
public class GoldPlusMove : MonoBehaviour
{
    public UILabel lb_Gold;

    private Vector3 m_StartPos;
    private Vector3 m_EndPos;
    private float m_Speed;
    private int m_Value;
    private float m_Rate;

    /// <summary>
    /// The flight takes 1 / _speed seconds.
    /// </summary>
    public void GolPlusMove_Init(Vector3 _startPos, Vector3 _endPos, float _speed, int _value)
    {
        m_StartPos = _startPos;
        m_EndPos = _endPos;
        m_Speed = _speed;
        m_Value = _value;
        m_Rate = 0f;

        lb_Gold.text = "+" + _value.ToString("n0");
    }

    void Update()
    {
        m_Rate += Time.deltaTime * m_Speed;
        transform.position = Vector3.Lerp(m_StartPos, m_EndPos, m_Rate);

        if (m_Rate >= 1f)
        {
            Singleton<MainUI>.Instance.GoldPlusEffect(m_Value);
            Singleton<ObjectPool>.Instance.Restore(gameObject);
        }
    }
}
