/// <summary>
/// 상품의 종류
/// </summary>
public class ProductType
{
    public eProductType id;
    public string name;                 // 이름
    public int nameLI;

    public int productLevel;            // 해금 레벨
    public string iconName;
}
