/*
 * Makes the worker walk in a straight line from the sit point to a stand point, play the action
 * there, then walk back along the same line. Action_Play picks both points from the current sale
 * place or from the desk. Action_Process then runs Stand_State one step per call, moving the
 * worker m_Speed units per second. CheckEndAnimation reports done once the return walk stops or
 * ActionEnd has run.
 */
using UnityEngine;

public class StandTypeAction : BaseAction {

    public enum Stand_State
    {
        MovePos_Start,
        MovePos_Ing,
        Do_Start,
        Do_Ing,
        MoveDesk_Start,
        MoveDesk_Ing,
    }
    Stand_State m_StandState = Stand_State.MovePos_Start;
    
    /// <summary>
    /// This class keeps its own break flag because BaseAction's flag is private and
    /// CheckEndAnimation is overridden here.
    /// </summary>
    bool m_isBreakAction_Stand = false;

    bool StandEnd = false;
    Vector3 m_PrePos = Vector3.zero;
    Vector3 m_MovePos = Vector3.zero;

    Vector3 m_Dircet_Normalized = Vector3.zero;


    public float m_Speed = 1.0f; //움직인는 속도 초단위
    float preDis = 0.0f;
    float curDis = 0.0f;

    public override void Action_Play()
    {
        m_isBreakAction_Stand = false;

        StandEnd = false;

        if (m_ActionData.ProcessStep == ActionProcessStep.SellState)
        {
            m_PrePos = MainManager.Instance.Current_Saleplace.m_SSPos;
            m_MovePos = MainManager.Instance.Current_Saleplace.m_SMPos;

            m_Sawon.SetSawonSitPosForSale();
        }
        else
        {
            m_PrePos = m_Sawon.m_Desk.GetDeskSitPos();
            m_MovePos = m_Sawon.m_Desk.GetDeskStandPos();

            m_Sawon.SetSawonSitPos();
        }

        // The direction is taken after the worker is seated, so it points from the sit position
        // toward the stand point. The return walk subtracts it to retrace the same line.
        m_Dircet_Normalized = (m_MovePos - m_Sawon.transform.position).normalized;

        m_StandState = Stand_State.MovePos_Start;
        m_Sawon.Work_SetActive(false);
    }

    public override void Action_Process()
    {
        switch (m_StandState)
        {
            case Stand_State.MovePos_Start:
                {
                    m_Sawon.SetAnimation("008");
                    m_StandState = Stand_State.MovePos_Ing;
                    // Starting at 9999 makes the first distance check count as getting closer.
                    preDis = 9999.0f;
                }
                break;
            case Stand_State.MovePos_Ing:
                {
                    curDis = Vector3.Distance(m_Sawon.transform.position, m_MovePos);
                    if (curDis > 0.1f)
                    {
                        // The walk stops when the distance grows between two calls, for example
                        // from 0.5 to 0.6, which covers overshooting and being stuck. A distance
                        // of 0.1 units or less counts as arrival.
                        if (preDis < curDis) // 거리가 점점 멀어지면 멈춘다. 끼어 있을경우 대비
                        {
                            m_StandState = Stand_State.Do_Start;
                        }
                        else
                        {
                            m_Sawon.transform.position += m_Dircet_Normalized * Time.deltaTime * m_Speed;
                            base.MoveDirectAuto();
                        }
                        preDis = curDis;
                    }
                    else // 도착
                    {
                        m_StandState = Stand_State.Do_Start;
                    }
                }
                break;
            case Stand_State.Do_Start:
                {
                    // The base action, with its animation, notice, talk and sound, starts only on
                    // arrival.
                    base.Action_Play();
                    m_StandState = Stand_State.Do_Ing;
                }
                break;
            case Stand_State.Do_Ing:
                {
                    // base.CheckEndAnimation follows the clip countdown, while this class's
                    // override follows the whole walk.
                    if (base.CheckEndAnimation())
                    {
                        m_StandState = Stand_State.MoveDesk_Start;
                    }
                }
                break;
            case Stand_State.MoveDesk_Start:
                {
                    m_Sawon.SetAnimation("008");
                    m_StandState = Stand_State.MoveDesk_Ing;
                    preDis = 9999.0f;
                }
                break;
            case Stand_State.MoveDesk_Ing:
                {
                    curDis = Vector3.Distance(m_Sawon.transform.position, m_PrePos);
                    if (curDis > 0.1f)
                    {
                        if (preDis < curDis) // 거리가 점점 멀어지면 멈춘다. 끼어 있을경우 대비
                        {
                            StandEnd = true;
                        }
                        else
                        {
                            // Moving against the outward direction heads back toward m_PrePos.
                            m_Sawon.transform.position -= m_Dircet_Normalized * Time.deltaTime * m_Speed;
                            base.MoveDirectAuto();
                        }
                    }
                    else // 도착
                    {
                        StandEnd = true;
                    }
                    preDis = curDis;
                }
                break;
        }
    }

    public override bool CheckEndAnimation()
    {
        if (m_isBreakAction_Stand)
        {
            return true;
        }

        if (StandEnd)
            return true;

        return false;
    }

    public override void ActionEnd()
    {
        base.ActionEnd();
        // Setting this flag lets CheckEndAnimation report done even in the middle of a walk.
        m_isBreakAction_Stand = true;

        if (m_Sawon != null)
        {
            m_Sawon.Work_SetActive(true);
        }
    }

    // 액션이 종료되는 타입이 다양하기 때문에 강제로 넣어준다.
    public override void OnDestroy()
    {
        base.OnDestroy();
        ActionEnd();
    }
}
