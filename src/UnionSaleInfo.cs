using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gold and sales are kept as long so large totals do not overflow.
/// </summary>
public class UnionSaleInfo
{
    public List<RankInfo> li_Rank = new List<RankInfo>();
    public long goalGold;    // 연합 목표 골드
    public long currentGold; // 연합 현재 골드
    public long mySales;     // 나의 매장 매출
}
