/// <summary>
/// One row of the localizing table: the text of an index in Korean and English.
/// </summary>
public class LocalizingT
{
    public int index;
    public string kor;
    public string eng;
}
