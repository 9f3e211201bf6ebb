using UnityEngine;

/// <summary>
/// The looping animation of a bubble over a staff member (the sleep and dream notices). Loop_End
/// ends the loop: the clip plays out once more and the bubble goes back to its pool. Taken from the
/// pool again, it loops anew.
/// </summary>
public class Anim_Control : MonoBehaviour
{
    public bool Loop_End = false;

    // 마지막 한 번의 재생 시간 (초)
    public float m_EndTime = 1.0f;

    private float m_Delta;

    void OnEnable()
    {
        Loop_End = false;
        m_Delta = 0f;
    }

    void Update()
    {
        if (!Loop_End)
        {
            return;
        }

        m_Delta += Time.deltaTime;
        if (m_Delta >= m_EndTime)
        {
            Singleton<ObjectPool>.Instance.Restore(gameObject);
        }
    }
}
