/// <summary>
/// Nine ranks, valued 0 for Intern up to 8 for Sajang.
/// </summary>
public enum eRank
{
    Intern,
    Sawon,
    Juim,
    Daeri,
    Gwajang,
    Chajang,
    Bujang,
    Isa,
    Sajang
}
