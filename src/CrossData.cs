/// <summary>
/// Holds a name, icon name and url string for one entry.
/// </summary>
public class CrossData
{
    public string name;
    public string iconName;
    public string url;
}
