/// <summary>
/// Row kinds in Action_AI: Idle loops, Normal follows an idle, Satisfy answers conditions.
/// </summary>
public enum ActionStateType
{
    Idle,
    Normal,
    Satisfy
}
