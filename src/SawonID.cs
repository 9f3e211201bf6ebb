/// <summary>
/// Staff ids: regular staff 1 to 5, event characters from 101.
/// </summary>
public enum SawonID
{
    WangIngeo = 1,
    GeumBungeo = 2,
    DoChwalnam = 3,
    GoDeungeo = 4,
    MunTokki = 5,

    Event_Baedal = 101,
    Event_Gundal = 102,
    Event_Chinese = 103,
    Event_Rich = 104,
    Event_Thief = 105
}
