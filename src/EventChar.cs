/// <summary>
/// An event character: a visitor with its own states, that takes itself away when its visit ends.
/// </summary>
public interface EventChar
{
    void EventChar_Init();
    void SetEventState(System.Enum _state);
    void EventState_Update();
    void EventEnd();
    void EventCharDestroy();
}
