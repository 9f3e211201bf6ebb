/// <summary>
/// Tutorial stages, numbered 0 for None up to 4 for MnA.
/// </summary>
public enum TutorialPrograss
{
    None,
    Basic,
    Office,
    SalePlace,
    MnA
}
