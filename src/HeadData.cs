/// <summary>
/// 머리 파츠 목록
/// </summary>
public class HeadData
{
    public int id;
    public PrefebKind gender;           // 성별
    public string name;
    public bool passerbyUse;            // 행인 사용 여부
}
