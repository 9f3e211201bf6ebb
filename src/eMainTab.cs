/// <summary>
/// Main tabs: Office is 0, MnA is 1, Shop is 2.
/// </summary>
public enum eMainTab
{
    Office,
    MnA,
    Shop
}
