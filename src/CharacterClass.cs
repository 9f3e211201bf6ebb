/// <summary>
/// 직군별 승급시 능력치 상승량
/// </summary>
public class CharacterClass
{
    public eClass id;
    public string name;                 // 이름

    public int rankUp_Plan;             // 기획력
    public int rankUp_Product;          // 제작력
    public int rankUp_Social;           // 사교력
    public int rankUp_Sale;             // 판매력
    public int rankUp_Night;            // 정력
    public int rankUp_HP;               // 체력
}
