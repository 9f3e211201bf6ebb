/// <summary>
/// 자동 진행 목록
/// </summary>
public class AutoData
{
    public int id;
    public string name;                 // 이름
    public int nameLI;

    public long openGold;               // 오픈 비용
    public long lvUpGold;               // 레벨업 비용
    public int maxLv;
    public string iconName;

    public AutoType type;
    public int targetId;
}
