/// <summary>
/// The title of a product type from the stars its items have earned, with its bonus and icon.
/// </summary>
public class TypeTitleInfo
{
    public int StarCount;
    public string Name;
    public int Bonus;
    public string IconName;
}
