/// <summary>
/// 사무실 오브젝트 목록
/// </summary>
public class ObjectData
{
    public int id;
    public string Img;
    public string name;                 // 이름
    public int nameLI;

    public ObjectType Type;
    public bool Touch;                  // 터치 가능 여부

    public int Obj_Plan;
    public int Obj_Produce;
    public int Obj_Social;
    public int Obj_Sale;
    public int Obj_Time;
    public int Obj_Hp;
    public int Obj_PerScore;

    public bool isBuy;
    public int buyCash;                 // 구매비용
    public int buyGold;                 // 구매비용
    public int Office_Grade;            // 필요 사무실 등급
    public string Desc;
    public string iconName;
}
