/// <summary>
/// The kinds of state a staff member's AI is in: at work on the plan, or resting.
/// </summary>
public class Sawon_Base
{
    public enum SawonStateType
    {
        WorkState,
        RestState
    }
}
