/// <summary>
/// Kinds of office object, held in ObjectData.Type and numbered from 0 as listed.
/// </summary>
public enum ObjectType
{
    Kiosk,
    TV,
    Pot,
    IceBox,
    Printer,
    Water
}
