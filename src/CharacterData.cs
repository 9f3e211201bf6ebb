/// <summary>
/// Saved game data kept on Play Games, serialized as XML.
/// </summary>
public class CharacterData
{
    public int lv;
    public long money;
    public int exp;
}
