/// <summary>
/// 판매코너
/// </summary>
public class SellPlace
{
    public int id;
    public string name;             // 이름
    public int nameLI;

    public int buyType;             // 구매타입
    public int buyGold;             // 구매비용
    public int buyCash;             // 구매비용


    /// <summary>
    /// Minimum number of passers-by for this corner.
    /// </summary>
    public int passerby;            // 최소 지나감 수

    public int EventChar;

    public int infoValue;
    public string info;
    public int infoLI;              // 판매처 설명text
    public string fileName;

    public string iconName;
}
