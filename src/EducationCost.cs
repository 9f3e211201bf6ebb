using System.Collections.Generic;

/// <summary>
/// 승급시 필요한비용
/// </summary>
public class EducationCost
{
    public eRank id;                        //  고유 키
    public string name;                 // 이름
    public int nameLI;

    public long cost_RankUp;            //  승급비용

    public eRank nextRank;              //  다음계급
    public long Pay_Rank;                  //  계급 승급시 실적
    public long Pay_YearCount;             //  근속시 실적

    /// <summary>
    /// Per-level material costs as long values, indexed by position.
    /// </summary>
    public List<long> cost = new List<long>();//  레벨업 재료
}
