/// <summary>
/// 의상 목록. Stat is created empty, so it is never null before loading.
/// </summary>
public class CostumeData
{
    public int id;
    public string name;                 // 이름
    public int nameLI;

    public PrefebKind gender;           // 성별
    public SWST Stat = new SWST();      // 추가 능력치
    public int totalStat;

    public GoodsType buyType;           // 구매타입
    public int buyCost;                 // 구매비용
    public int fileName;
    public string desc;
    public int descLI;
    public bool passerbyUse;            // 행인 사용 여부
    public string iconName;
}
