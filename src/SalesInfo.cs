/// <summary>
/// 판매기록
/// </summary>
public class SalesInfo : System.IComparable<SalesInfo>
{
    public int itemId;          // 상품 id
    public int grade; // 상품등급
    public int sales_count;     // 판매횟수
    public long sales;          // 합계수익
    public int time;            // 등록시간
    public int endTime;         // 종료시간

    /// <summary>
    /// Orders records by itemId alone, so records with the same itemId compare as equal whatever
    /// their grade, counts or times. A default List.Sort therefore arranges them by ascending
    /// itemId.
    /// </summary>
    public int CompareTo(SalesInfo target)
    {
        if (this.itemId < target.itemId)
        {
            return -1;
        }
        else if (this.itemId > target.itemId)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
}
