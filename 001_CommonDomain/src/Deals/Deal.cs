/*
 * Immutable record of one executed deal: ids of the deal and its position, symbol, side, volume,
 * execution price and time, and its effect on the position.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Common.Domain.Deals
{
    /// <summary>
    /// A deal as translated from the server's message.
    /// </summary>
    public sealed class Deal : IDeal
    {
        /// <summary>
        /// Stores every argument unchanged and checks none of them, so a null symbol or a zero
        /// volume is kept as is.
        /// </summary>
        public Deal(long dealId, long positionId, ISymbol symbol, TradeSide tradeSide, decimal volume, decimal executionPrice, PositionImpact positionImpact, DateTime executionTime)
        {
            DealId = dealId;
            PositionId = positionId;
            Symbol = symbol;
            TradeSide = tradeSide;
            Volume = volume;
            ExecutionPrice = executionPrice;
            PositionImpact = positionImpact;
            ExecutionTime = executionTime;
        }

        public long DealId { get; }
        public long PositionId { get; }
        public ISymbol Symbol { get; }
        public TradeSide TradeSide { get; }
        public decimal Volume { get; }
        public decimal ExecutionPrice { get; }
        public PositionImpact PositionImpact { get; }
        public DateTime ExecutionTime { get; }
    }
}
