/// <summary>
/// Sets the IndicateText colour: gains yellow, losses red, recovery green, normal white.
/// </summary>
public enum IndicateTextType
{
    Speed_Plus,
    Speed_Minus,
    Score_Plus,
    Score_Minus,
    HP_Recovery,
    Score_Noraml_State,
    Score_Plus_State,
    Score_Minus_State
}
