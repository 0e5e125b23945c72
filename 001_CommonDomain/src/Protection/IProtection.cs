using Common.Domain.Symbols;

namespace Common.Domain.Protection
{
    /// <summary>
    /// A stop loss or take profit of a position or of a pending order: the trade it closes.
    /// </summary>
    public interface IProtection
    {
        ISymbol Symbol { get; }

        bool IsBuy { get; }

        /// <summary>
        /// Amount of the symbol's base asset.
        /// </summary>
        decimal Volume { get; }

        /// <summary>
        /// The position's open price, or the price a pending order opens at.
        /// </summary>
        decimal OpenPrice { get; }
    }
}
