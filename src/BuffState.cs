/// <summary>
/// Buff states, numbered by default from 0 (Event) to 2 (ObjectAction).
/// </summary>
public enum BuffState
{
    Event,
    Skill,
    ObjectAction
}
