using Common.Domain.Traders;
using Common.Domain.Trading.Commands;

namespace Mobile.Infrastructure.Server.Trading.Orders
{
    /// <summary>
    /// A market order sent, with what the server answered when it refused it.
    /// </summary>
    public sealed class MarketCommand : TradeCommand, IMarketCommand
    {
        public MarketCommand(string symbolName, TradeSide tradeSide, decimal volume)
        {
            SymbolName = symbolName;
            TradeSide = tradeSide;
            QuantityOrVolumeString = volume.ToString("0.##");
        }

        #region Properties

        public TradeSide TradeSide { get; }

        public string QuantityOrVolumeString { get; }

        public string SymbolName { get; }

        #endregion
    }
}
