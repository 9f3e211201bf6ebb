using UnityEngine;
using LitJson;

public class Contractor
{
    public string name;	//매장 도급자 이름 
    public long sales;	//매장 판매량
    public int level;	//매장 레벨
    public byte grade;	//매장 등급
    public byte type;	//매장 도급자 종류(0 : NPC 도급자 , 1~12 : 프리미엄 도급자)

    /// <summary>
    /// Resets everything except type.
    /// </summary>
    public void Init()
    {
        grade = 0;
        level = 0;
        name = string.Empty;
        sales = 0;
    }

    // 동맹매장과 일반매장이 겹칠때 튜토리얼 버그 수정
    public void Copy(Contractor t)
    {
        this.grade = t.grade;
        this.level = t.level;
        this.name = t.name;
        this.sales = t.sales;
    }
}
