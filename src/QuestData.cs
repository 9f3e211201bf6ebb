/// <summary>
/// 퀘스트 목록
/// </summary>
public class QuestData
{
    public int id;
    public int originID;
    public string name;                 // 이름
    public int nameLI;

    public int reward_Gold;
    public int reward_Cash;
    public int RepeatType;
    /// <summary>
    /// QuestUI counts the task done, and its reward takeable, once TaskParam reaches endCount.
    /// </summary>
    public int endCount;
}
