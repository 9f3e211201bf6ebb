using System.Collections.Generic;
/// <summary>
/// 상품의 리스트
/// </summary>
public class ProductItem
{
    public int id;
    public string name;                 // 이름
    public int nameLI;

    public eProductType productType_id;         //  상품의 종류 ( 홀 굿즈 포토 피규어 등등)
    public int productLevel;                    //  상품레벨 ( 해금조건 )
    public int buyGold;                     //  구매가
    public int cancelCost;                     //  반품비용

    public int productHp;                       // 상품대사시 체력변동치
    public int passbyHP;                        // 상인이 손님에게 추천시 체력소모
    public int openGold;                        // 진행중 상품을 오픈해 소비하는 골드
    public int devScore;

    /// <summary>
    /// Holds one value per matching entry, indexed by position, not by key.
    /// </summary>
    public List<int> matchingScore = new List<int>();          //  상품별로 착용시 궁합점수 증가치
    public int autoTime;                        // 최대 자동진행시간

    public int material_1;        //  필요재료
    public int material_2;        //  필요재료


    public int Key;                             // product 키 쌍을 위해
    public string iconName;
}

/// <summary>
/// Selectable sale target, unlocked by needLevel.
/// </summary>
public class SellTarget
{
    public int id;
    public string name;             // 이름
    public int nameLI;

    public int needLevel;
    public string iconName;
}
