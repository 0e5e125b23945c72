using Common.Domain.Traders;

namespace Common.Domain.Trading.Positions
{
    /// <summary>
    /// An open position as the trading server lists it, with its protections; one not set is null.
    /// </summary>
    public sealed record OpenPosition(long Id, string SymbolName, TradeSide TradeSide, decimal Volume, decimal Price, decimal? StopLoss, decimal? TakeProfit);
}
