/// <summary>
/// Currencies paid or granted; the explicit values skip 3, so Disable is 5.
/// </summary>
public enum GoodsType
{
    Gold = 0,
    Cash = 1,
    Key = 2,
    UnionPoint = 4,
    Disable
}
