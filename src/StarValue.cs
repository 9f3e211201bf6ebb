/// <summary>
/// 계급별 별의 갯수
/// </summary>
public class StarValue
{
    public int id;
    public int value;
}
