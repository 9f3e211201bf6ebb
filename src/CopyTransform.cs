using UnityEngine;

/// <summary>
/// Keeps the tutorial's copy of a button over the real one while that one moves, and moves the
/// tutorial's hole along with it.
/// </summary>
public class CopyTransform : MonoBehaviour
{
    private Transform m_Target;
    private TutorialUI m_TutorialUI;

    public void Init(Transform _target, TutorialUI _tutorialUI)
    {
        m_Target = _target;
        m_TutorialUI = _tutorialUI;
    }

    void LateUpdate()
    {
        if (transform.position != m_Target.position)
        {
            transform.position = m_Target.position;
            m_TutorialUI.SetCollider();
        }
    }
}
