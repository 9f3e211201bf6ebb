/// <summary>
/// Step that Action_AI filters action rows by; StanbyState is its starting step.
/// </summary>
public enum ActionProcessStep
{
    StanbyState,
    PlanState,
    SellState
}
