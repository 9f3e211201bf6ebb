/// <summary>
/// Pairs an action notice type with a name and kind string.
/// </summary>
public class ActionNoticeData
{
    public ActionNoticeType Type;
    public string Name;
    public string Kind;
}
