/// <summary>
/// How a shop item is paid for: gold, cash or real money.
/// </summary>
public enum GoodsPriceType
{
    Gold,
    Cash,
    RealMoney
}
