/// <summary>
/// Two start modes for the start screen: planning or selling.
/// </summary>
public enum StartUI_State
{
    Plan,
    Sell
}
