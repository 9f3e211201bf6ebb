/// <summary>
/// How an action plays: Action_AI picks the seated, standing or event action (Etc) by value.
/// </summary>
public enum ActionImplementType
{
    Sit,
    Stand,
    Etc
}
