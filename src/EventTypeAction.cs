/*
 * Runs an action as a walk, do and return sequence along a desk's door path. First the worker
 * walks to the door, plays the base action and is moved to a fixed point for a second. It then
 * plays the AI's go-to-work action and walks back. Action_Process advances Event_State one step
 * per call, and the walking states wait for the MoveEnd callback that SetEventMove hands to the
 * worker. The path, the hiding and the action swap are tied to Action_1302 and Action_2302, while
 * m_CurrentState keeps the original state throughout.
 */
using UnityEngine;

public class EventTypeAction : BaseAction{

    public enum Event_State
    {
        MoveTarget_Start,
        MoveTarget_Ing,
        Do1_Start,
        Do1_Ing,
        Do2_Start,
        Do2_Ing,
        Do3_Start,
        Do3_Ing,
        MoveDesk_Start,
        MoveDesk_Ing,
    }

    Event_State m_EventState = Event_State.MoveTarget_Start;

    public ActionState m_CurrentState = ActionState.Action_1000;
    
    /// <summary>
    /// This is separate from BaseAction's private flag of the same name, and it is the one that the
    /// overridden CheckEndAnimation reads.
    /// </summary>
    bool m_isBreakAction = false;

    /// <summary>
    /// MoveEnd sets this once the return walk finishes, which ends the whole action.
    /// </summary>
    bool EventEnd = false;
    
    public float Delta_Time = 0;
    public Vector3 CurrentPos = Vector3.zero;

    // override //
    // --------------------
    public override void Action_Play()
    {
        // Unlike the base version, this only resets the state machine and calls
        // Work_SetActive(false). The animation, notice and talk start later, in Do1_Start.
        m_isBreakAction = false;

        EventEnd = false;
        m_EventState = Event_State.MoveTarget_Start;
        m_CurrentState = m_ActionData.State;

        m_Sawon.Work_SetActive(false);
    }
    
    public override void Action_Process()
    {
        switch (m_EventState)
        {
            case Event_State.MoveTarget_Start:
                {
                    m_Sawon.SetAnimation("008");
                    m_Sawon.SetAnimationSpeed("008", 1.3f);
                    switch (m_CurrentState)
                    {
                        case ActionState.Action_1302:
                        case ActionState.Action_2302:
                            SetEventMove(Desk.MoveTarget.Door);
                            break;
                    }
                    m_EventState = Event_State.MoveTarget_Ing;
                }
                break;
            case Event_State.MoveTarget_Ing:
                {
                    // The state machine stays here each frame, only turning the worker to face its
                    // motion, until the motion calls MoveEnd.
                    base.MoveDirectAuto();
                }
                break;
            case Event_State.Do1_Start:
                {
                    // The base action starts only after arrival, and at the door the worker is
                    // then turned to 180 degrees of yaw.
                    base.Action_Play();
                    switch (m_CurrentState)
                    {
                        case ActionState.Action_1302:
                        case ActionState.Action_2302:
                            m_Sawon.transform.eulerAngles = new Vector3(0, 180, 0);
                            break;
                    }
                    m_EventState = Event_State.Do1_Ing;
                }
                break;
            case Event_State.Do1_Ing:
                {
                    base.Action_Process();
                    // base.CheckEndAnimation is called explicitly because this class overrides it
                    // to track the whole sequence instead of the clip.
                    if (base.CheckEndAnimation())
                    {
                        m_EventState = Event_State.Do2_Start;
                    }
                }
                break;
            case Event_State.Do2_Start:
                {
                    switch (m_CurrentState)
                    {
                        case ActionState.Action_1302:
                        case ActionState.Action_2302:
                            Delta_Time = 0;
                            // The position is saved before the worker is moved to (99, 99, 99).
                            // Do2_Ing puts it back once Delta_Time reaches 1 second.
                            CurrentPos = m_Sawon.transform.position;
                            m_Sawon.transform.position = new Vector3(99, 99,99);
                            break;
                    }
                    m_EventState = Event_State.Do2_Ing;
                }
                break;
            case Event_State.Do2_Ing:
                {
                    switch (m_CurrentState)
                    {
                        case ActionState.Action_1302:
                        case ActionState.Action_2302:
                            Delta_Time += Time.deltaTime;
                            if (Delta_Time >= 1f)
                            {
                                m_Sawon.transform.position = CurrentPos;
                                m_EventState = Event_State.Do3_Start;
                            }
                            break;
                        default:
                            {
                                m_EventState = Event_State.Do3_Start;
                            }
                            break;
                    }
                }
                break;
            case Event_State.Do3_Start:
                {

                    switch (m_CurrentState)
                    {
                        case ActionState.Action_1302:
                        case ActionState.Action_2302:
                            // Replaces m_ActionData with the AI's Cond_GoToWork action and plays
                            // it through the base. ActionEnd will then stop that action's sound,
                            // while m_CurrentState still steers the door steps.
                            ActionComplexData newData = m_ActionAI.GetConditionData(ActionCallType.Cond_GoToWork);
                            // 말하기 포기
                            ActionTalkRestore();
                            base.Action_Init(m_ActionAI, newData);
                            base.Action_Play();
                            break;
                    }

                    m_EventState = Event_State.Do3_Ing;
                }
                break;
            case Event_State.Do3_Ing:
                {
                    switch (m_CurrentState)
                    {
                        case ActionState.Action_1302:
                        case ActionState.Action_2302:
                            // The return walk waits until the go-to-work action's clip countdown
                            // has ended.
                            if (base.CheckEndAnimation())
                            {
                                m_EventState = Event_State.MoveDesk_Start;
                            }
                            break;
                        default:
                            {
                                m_EventState = Event_State.MoveDesk_Start;
                            }
                            break;
                    }
                }
                break;
            case Event_State.MoveDesk_Start:
                {
                    m_Sawon.SetAnimation("008");
                    m_Sawon.SetAnimationSpeed("008", 1.3f);
                    switch (m_CurrentState)
                    {
                        case ActionState.Action_1302:
                        case ActionState.Action_2302:
                            SetEventMove(Desk.MoveTarget.Door, true);
                            break;
                    }
                    m_EventState = Event_State.MoveDesk_Ing;
                }
                break;
            case Event_State.MoveDesk_Ing:
                {
                    base.MoveDirectAuto();
                }
                break;
        }
    }
    void SetEventMove(Desk.MoveTarget Target, bool Comback = false)
    {
        // Finds the worker's desk by its stored index and takes the first move entry with the
        // wanted target. MoveEnd is passed as the callback that advances the state machine.
        Desk desk = MainManager.Instance.GetIndexDesk(m_Sawon.m_SSIF.m_DeskIndex);
        Desk.MoveInfo mInfo = desk.List_MoveInfo.Find(find =>
        {
            return find.m_Target == Target;
        });
        m_Sawon.SetMotion(mInfo.m_MotionPath, 1.5f, Comback, MoveEnd);
    }

    public void MoveEnd()
    {
        // Only the two walking states react; a MoveEnd at any other time changes nothing.
        if (m_EventState == Event_State.MoveTarget_Ing)
        {
            m_EventState = Event_State.Do1_Start;

        }
        else if (m_EventState == Event_State.MoveDesk_Ing)
        {
            
                EventEnd = true;

        }
    }

    public override bool CheckEndAnimation()
    {
        if (m_isBreakAction)
        {
            return true;
        }

        if (EventEnd)
            return true;

		return false;
    }
    public override void ActionEnd()
    {
        base.ActionEnd();
        // The base ActionEnd sets only its own private flag, so this class sets its own flag to
        // make CheckEndAnimation return true.
        m_isBreakAction = true;
        if (m_Sawon != null)
        {
            // The null checks cover ActionEnd running from OnDestroy before Action_Init has set
            // the worker.
            m_Sawon.m_MotionEnable = false;
        }

        switch (m_CurrentState)
        {
            case ActionState.Action_1302:
            case ActionState.Action_2302:
                if (m_Sawon != null)
                {
                    // Only the door actions end with full stamina, but work is turned back on for
                    // every state.
                    m_Sawon.StaminaSet(Sawon.StaminaState.Stamina_Full);
                }
                break;
        }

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
