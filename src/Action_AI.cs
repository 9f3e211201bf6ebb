using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drives one staff member through the actions of 9_Action_Complex for the step of the product
/// (stand-by, plan, sale). The idle of the kind asked for (relaxing, or at work on the plan) plays
/// until its AnimTime is up; then, by its NormalActionPercent, a normal action of the step (a
/// stretch, a nap) or the idle again. A condition (waking, leaving, a skill, a sale) plays its own
/// action, after which the idle comes back. An AnimTime of -1 lasts until something else is asked.
/// </summary>
public class Action_AI : MonoBehaviour
{
    public Sawon m_Sawon;
    public bool m_UseAi = false;

    public Sawon_Base.SawonStateType m_StateType = Sawon_Base.SawonStateType.RestState;
    public ActionComplexData m_CurrentActionData = null;

    private ActionProcessStep m_ProcessStep = ActionProcessStep.StanbyState;

    private SitTypeAction m_SitAction;
    private StandTypeAction m_StandAction;
    private EventTypeAction m_EventAction;
    private BaseAction m_CurrentAction = null;

    // 현재 액션의 경과 시간
    private float m_ActionTime;

    // 아이들 유지 중 (아이들 변경 무시)
    private bool m_isIdleKeep = false;

    void Awake()
    {
        m_SitAction = GetComponent<SitTypeAction>();
        m_StandAction = GetComponent<StandTypeAction>();
        m_EventAction = GetComponent<EventTypeAction>();
    }

    void Start()
    {
        // Outside a product's steps the staff member is on stand-by from the start.
        if (!m_UseAi)
        {
            ActionAI_StepChange(ActionProcessStep.StanbyState, true);
        }
    }

    void Update()
    {
        if (!m_UseAi || MainManager.InGamePause || m_CurrentAction == null)
        {
            return;
        }

        m_CurrentAction.Action_Process();
        m_ActionTime += Time.deltaTime;

        if (!m_CurrentAction.CheckEndAnimation())
        {
            return;
        }

        // A seated action lasts its AnimTime: its clip plays again until then.
        if (m_CurrentActionData.ImplementType == ActionImplementType.Sit && m_ActionTime < m_CurrentActionData.AnimTime)
        {
            m_Sawon.SetAnimation(m_CurrentActionData.AnimName);
            return;
        }

        ActionChange_Next();
    }

    /// <summary>
    /// A new step starts with the relaxing idle. The same step goes on as it is unless _reboot
    /// (the staff member seated again) starts it over.
    /// </summary>
    public void ActionAI_StepChange(ActionProcessStep _step, bool _reboot)
    {
        if (m_UseAi && m_ProcessStep == _step && !_reboot)
        {
            return;
        }

        m_ProcessStep = _step;
        m_UseAi = true;
        m_isIdleKeep = false;
        IdlePlay(ActionCallType.Idle_Relax);
    }

    /// <summary>
    /// Plays the action of the step that answers the condition, whatever is playing.
    /// </summary>
    public void ActionChange_Condition(ActionCallType _callType)
    {
        ActionPlay(GetConditionData(_callType));
    }

    /// <summary>
    /// Goes to the idle of that kind (Idle_Relax or Idle_Devel). Ignored while the idle is kept
    /// (Coroutine_IdleKeep); an idle of that kind already playing carries on.
    /// </summary>
    public void ActionChange_Idle(ActionCallType _callType = ActionCallType.Idle_Relax)
    {
        if (m_isIdleKeep)
        {
            return;
        }

        if (m_CurrentActionData != null && m_CurrentActionData.StateType == ActionStateType.Idle && m_CurrentActionData.ConditionType == _callType)
        {
            return;
        }

        IdlePlay(_callType);
    }

    /// <summary>
    /// For _time seconds the action that plays now is not replaced by an idle (a skill's action
    /// holds while the work goes on).
    /// </summary>
    public IEnumerator Coroutine_IdleKeep(float _time)
    {
        m_isIdleKeep = true;
        yield return new WaitForSeconds(_time);
        m_isIdleKeep = false;
    }

    /// <summary>
    /// The action of the step that a condition calls; one of them at random where the step has
    /// several. Null where the step has none.
    /// </summary>
    public ActionComplexData GetConditionData(ActionCallType _callType)
    {
        List<ActionComplexData> list = Singleton<TableDataManager>.Instance.m_ActionComplexData.FindAll(r => r.ProcessStep == m_ProcessStep && r.StateType == ActionStateType.Satisfy && r.ConditionType == _callType);
        if (list.Count == 0)
        {
            return null;
        }
        return list[Random.Range(0, list.Count)];
    }

    /// <summary>
    /// After an idle, a normal action of the step by the idle's NormalActionPercent, else the idle
    /// again; after any other action, the idle of the staff member's state.
    /// </summary>
    void ActionChange_Next()
    {
        if (m_CurrentActionData.StateType == ActionStateType.Idle && Random.Range(0, 100) < m_CurrentActionData.NormalActionPercent)
        {
            List<ActionComplexData> list = Singleton<TableDataManager>.Instance.m_ActionComplexData.FindAll(r => r.ProcessStep == m_ProcessStep && r.StateType == ActionStateType.Normal);
            if (list.Count > 0)
            {
                ActionPlay(list[Random.Range(0, list.Count)]);
                return;
            }
        }

        if (m_StateType == Sawon_Base.SawonStateType.WorkState)
        {
            IdlePlay(ActionCallType.Idle_Devel);
        }
        else
        {
            IdlePlay(ActionCallType.Idle_Relax);
        }
    }

    void IdlePlay(ActionCallType _callType)
    {
        if (_callType == ActionCallType.Idle_Devel)
        {
            m_StateType = Sawon_Base.SawonStateType.WorkState;
        }
        else
        {
            m_StateType = Sawon_Base.SawonStateType.RestState;
        }

        List<ActionComplexData> list = Singleton<TableDataManager>.Instance.m_ActionComplexData.FindAll(r => r.ProcessStep == m_ProcessStep && r.StateType == ActionStateType.Idle && r.ConditionType == _callType);
        ActionPlay(list[Random.Range(0, list.Count)]);
    }

    void ActionPlay(ActionComplexData _data)
    {
        // The action that plays now is ended first: its sound, bubbles and talk go.
        if (m_CurrentAction != null)
        {
            m_CurrentAction.ActionEnd();
        }

        m_CurrentActionData = _data;
        m_ActionTime = 0f;

        switch (_data.ImplementType)
        {
            case ActionImplementType.Sit:
                m_CurrentAction = m_SitAction;
                break;
            case ActionImplementType.Stand:
                m_CurrentAction = m_StandAction;
                break;
            default:
                m_CurrentAction = m_EventAction;
                break;
        }

        m_CurrentAction.Action_Init(this, _data);
        m_CurrentAction.Action_Play();
    }
}
