/// <summary>
/// Holds four integer reward values: level, popular, best and sales.
/// </summary>
public class AwardReward
{
    public int level;
    public int popular;
    public int best;
    public int sales;
}
