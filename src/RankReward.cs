/// <summary>
/// 랭킹 보상
/// </summary>
public class RankReward
{
    public int id;
    public string name;                 // 이름
    public int nameLI;

    public int value;
    public int reward;
}
