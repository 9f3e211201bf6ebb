/// <summary>
/// Name and localized name index for a product event.
/// </summary>
public class Event_ProductData
{

    public int nameLI;                      ///이름 로컬라이징
    public string name;                     ///이름
}
