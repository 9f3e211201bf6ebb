/// <summary>
/// Holds an id, name, nameLI and icon name for one product material.
/// </summary>
public class ProductMaterialInfo
{
    public int id;
    public string name;                 // 이름
    public int nameLI;
    public string iconName;
}
