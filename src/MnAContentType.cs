/// <summary>
/// Two content kinds, Main and Sub, numbered 0 and 1 in that order.
/// </summary>
public enum MnAContentType
{
    Main,
    Sub
}
