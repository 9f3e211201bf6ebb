/// <summary>
/// Staff classes, numbered 1450 to 1453 rather than from zero.
/// </summary>
public enum eClass
{
    Planner = 1450,
    Salesman = 1451,
    AllRounder = 1452,
    NightOwl = 1453
}
