namespace Common.Domain.Trading
{
    /// <summary>
    /// The outcome of a trading precondition check.
    /// </summary>
    public sealed class TradingPrecondition
    {
        public TradingPrecondition(bool canTrade)
        {
            CanTrade = canTrade;
        }

        public bool CanTrade { get; }
    }
}
