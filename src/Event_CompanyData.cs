/// <summary>
/// Name and localized name index for a company event.
/// </summary>
public class Event_CompanyData
{

    public int nameLI;                      ///이름 로컬라이징
    public string name;                     ///이름
}
