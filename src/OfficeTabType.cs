/// <summary>
/// Office tabs: None is 0, and the five tabs after it are numbered 1 to 5 as listed.
/// </summary>
public enum OfficeTabType
{
    None,
    Product,
    Sawon,
    Sales,
    Disposition,
    Auto
}
