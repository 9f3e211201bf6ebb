/// <summary>
/// Action states whose explicit values equal the digits in their names, e.g. Action_2302 is 2302.
/// </summary>
public enum ActionState
{
    Action_1000 = 1000,
    Action_1101 = 1101,
    Action_1102 = 1102,
    Action_1302 = 1302,
    Action_2000 = 2000,
    Action_2001 = 2001,
    Action_2101 = 2101,
    Action_2102 = 2102,
    Action_2302 = 2302,
    Action_2320 = 2320
}
