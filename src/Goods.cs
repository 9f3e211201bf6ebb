/// <summary>
/// 상점 상품
/// </summary>
public class Goods
{
    public int id;
    public string name;                 // 이름
    public int nameLI;

    public GoodsType type;              // 지급 재화
    public int amount;                  // 지급량
    public int bonus;                   // 보너스
    public GoodsPriceType priceType;    // 결제 수단
    public float price;                 // 가격
    public int coolTime;
    public string iconName;
    public string info;
    public int infoLI;
}
