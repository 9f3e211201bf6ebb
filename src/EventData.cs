/// <summary>
/// 이벤트 종류
/// </summary>
public class EventData
{
    public eEventType id;
    public string name;                 // 이름
    public int nameLI;

    public string eventDesc;
    public int eventDescLI;
    public string eventEffect;

    public eEventTiming Timing;
    public int effectTime;              // 효과 시간
    public int effectValue;             // 효과 수치
}
