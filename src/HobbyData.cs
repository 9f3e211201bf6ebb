///<summary>
/// 취미, 각종 레벨 Up비용
///</summary>
public class HobbyData
{
    public int id;
    public string name;             // 이름
    public int nameLI;

    public int Hobby_Plan;              //  기획력 레벨 비용
    public int Hobby_Product;           //  제작력 레벨 비용
    public int Hobby_Social;            //  사교력 레벨 비용
    public int Hobby_Sale;              //  판매력 레벨 비용
    public int Hobby_Night;             //  정력 레벨 비용
    public int Hobby_HP;                //  근력 레벨 비용
    public int HpCost;
    public long GoldCost;
    public string animationName;
}
