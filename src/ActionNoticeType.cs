/// <summary>
/// Notice kinds; None is -1, so ZZZ is 0 and DREAM is 1.
/// </summary>
public enum ActionNoticeType
{
    None = -1,
    ZZZ,
    DREAM
}
