/// <summary>
/// 스킬 목록
/// </summary>
public class SkillData
{
    public SkillType skill;
    public int kind;

    public string name;                 // 이름
    public int nameLI;
    public int coolTime;
    public float value;
    public int keepTime;                // 지속 시간
    public int openLevel;               // 해금 레벨
    public string Desc;
    public int DescLI;

    public string iconName;
}
