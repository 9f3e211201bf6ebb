/// <summary>
/// One line of a ranking: the place, the company and its sales.
/// </summary>
public class RankInfo
{
    public int rank;
    public string com_name;
    public long rank_saleprice;
}
