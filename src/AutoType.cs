/// <summary>
/// The page an auto row goes on: Dev is 0, and every other type is sales.
/// </summary>
public enum AutoType
{
    Dev = 0,
    Sale
}
