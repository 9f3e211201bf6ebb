/*
 * Drives a Mecanim Animator through an integer "State" parameter and reports whether the current
 * base-layer state is still playing. Start must run before either method, because Start is where
 * the Animator is fetched.
 */
using UnityEngine;

public class Actor : Depth {
    Animator m_Animator;
    AnimatorStateInfo m_AnimStateInfo;

    public enum AnimState
    {
        Idle_Sit,
        Stand,
        Move,
        Boring
    }
    public AnimState m_AnimState = AnimState.Idle_Sit;

    #region Over_Ride

    protected override void Start()
    {
        base.Start();
        m_Animator = transform.GetComponent<Animator>();
    }
    protected virtual void Update()
    {
    }

    #endregion

    public void SetAnimation(AnimState _state)
    {
        m_Animator.SetInteger("State", (int)_state);
        m_AnimStateInfo = m_Animator.GetCurrentAnimatorStateInfo(0);
    }

    /// <summary>
    /// Looping states always count as playing. For other states, normalizedTime counts completed
    /// passes, so a RepeatCnt of 2 keeps returning true until the clip has run through twice.
    /// </summary>
    public bool CheackPlaying(float RepeatCnt)
    {
        m_AnimStateInfo = m_Animator.GetCurrentAnimatorStateInfo(0);
        if (m_AnimStateInfo.loop)
        {
            return true;
        }
        else
        {
            if (m_AnimStateInfo.normalizedTime < RepeatCnt)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
