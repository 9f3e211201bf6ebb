/// <summary>
/// Two prefab kinds, Man_01 and Woman_01, numbered 0 and 1.
/// </summary>
public enum PrefebKind
{
    Man_01,
    Woman_01
}
