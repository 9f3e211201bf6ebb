/// <summary>
/// A costume that a staff member owns: its key on the server, its table id and its upgrade level.
/// </summary>
public class Costume
{
    public int pk;
    public int id;
    public int plus;
}
