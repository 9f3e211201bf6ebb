/// <summary>
/// Office levels LV1 to LV6, valued 1510001 through 1510006 consecutively.
/// </summary>
public enum eOffice
{
    LV1 = 1510001,
    LV2,
    LV3,
    LV4,
    LV5,
    LV6
}
