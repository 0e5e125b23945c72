using System;
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Common.Domain.Deals
{
    /// <summary>
    /// One fill of an order, and what it did to its position.
    /// </summary>
    public interface IDeal
    {
        long DealId { get; }
        long PositionId { get; }
        ISymbol Symbol { get; }
        TradeSide TradeSide { get; }
        decimal Volume { get; }
        decimal ExecutionPrice { get; }
        PositionImpact PositionImpact { get; }

        /// <summary>
        /// When the deal was filled, in UTC.
        /// </summary>
        DateTime ExecutionTime { get; }
    }
}
