/// <summary>
/// Pairs an integer id with the product level tied to it.
/// </summary>
public class OpenMnAGrade
{
    public int id;
    public int ProductLevel;
}
