/// <summary>
/// Order matters: SkillButtonManager takes three consecutive values from Dev_1 or Sale_1.
/// </summary>
public enum SkillType
{
    Dev_1,
    Dev_2,
    Dev_3,
    Sale_1,
    Sale_2,
    Sale_3
}
