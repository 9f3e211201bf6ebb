/// <summary>
/// Holds a name, nameLI, reward integer and long value.
/// </summary>
public class UnionSaleReward
{
    public string name;                 // 이름
    public int nameLI;

    public int reward;
    public long value;
}
