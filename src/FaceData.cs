/// <summary>
/// 얼굴 파츠 목록
/// </summary>
public class FaceData
{
    public int id;
    public PrefebKind gender;           // 성별
    public string name;
    public bool passerbyUse;            // 행인 사용 여부
}
