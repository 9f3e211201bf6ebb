/// <summary>
/// Per-grade limits on how many sites and buildings the company can hold.
/// </summary>
public class CompanyGrade
{
    public int id;
    public string name;                 // 이름
    public int nameLI;

    public int subMax;            // 등급별 부지 최대수
    public int mainMax;             // 등급별 건물 최대수
    public string iconName;
}
