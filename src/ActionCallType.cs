/// <summary>
/// Call kinds: two idle kinds, then conditions matched against an action's ConditionType.
/// </summary>
public enum ActionCallType
{
    Idle_Relax,
    Idle_Devel,
    Cond_GoToWork,
    Cond_LeaveWork,
    Cond_WakeUp,
    Cond_Skill_Dev1,
    Cond_Event_PlanManager,
    Cond_Sale_Move,
    Cond_Sale_Stop
}
