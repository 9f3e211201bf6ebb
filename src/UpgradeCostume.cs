/// <summary>
/// Holds an upgrade row: plus, chance, upStat, totalUpStat, cost and cashCost.
/// </summary>
public class UpgradeCostume
{
    public int plus;
    public int chance;
    public int upStat;
    public int totalUpStat;
    public long cost;
    public int cashCost;
}
