using UnityEngine;

/// <summary>
/// Keeps a UI object over its target: a UI target is followed as it is, a world target through the
/// main camera and the UI camera. m_Offset is added in the UI's local units.
/// </summary>
public class MoveFollow : MonoBehaviour
{
    private Transform m_Target;
    private bool m_NguiTarget;
    public Vector3 m_Offset;

    public void MoveFollw_Init(Transform _target, bool _nguiTarget)
    {
        m_Target = _target;
        m_NguiTarget = _nguiTarget;
        Follow();
    }

    void LateUpdate()
    {
        Follow();
    }

    void Follow()
    {
        if (m_NguiTarget)
            transform.position = m_Target.position;
        else
            transform.position = UIManager.Instance.UICamera.ScreenToWorldPoint(MainManager.Instance.MainCamera.WorldToScreenPoint(m_Target.position));
        transform.localPosition += m_Offset;
    }
}
