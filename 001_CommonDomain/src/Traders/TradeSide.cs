namespace Common.Domain.Traders
{
    /// <summary>
    /// The side of a trade.
    /// </summary>
    public enum TradeSide
    {
        Buy,
        Sell
    }
}
