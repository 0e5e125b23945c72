/*
 * Copies one Trading Central signal out of the server message into read-only properties, with its
 * title and summary wrapped as a story.
 */
using System;
using Common.Domain.Trading.Signals.Common;
using Core.Connection.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Targets
{
    /// <summary>
    /// A Trading Central signal as the trading server sends it; the server sends no chart image.
    /// </summary>
    public sealed class TradingCentralTarget : ITradingCentralTarget
    {
        public TradingCentralTarget(ProtoTradingCentralTarget target)
        {
            Story = new TargetStory(target.Title, target.Summary);
            // The term is carried by its number, so the message's values and TargetTerm must
            // match.
            Term = (TargetTerm)target.Term;
            IsRising = target.IsRising;
            TargetPrice = (decimal)target.TargetPrice;
            StopPrice = (decimal)target.StopPrice;
            // Milliseconds since the Unix epoch, as a UTC DateTime.
            UtcTime = DateTimeOffset.FromUnixTimeMilliseconds(target.Timestamp).UtcDateTime;
        }

        #region Properties

        public ITargetStory Story { get; }

        public string ImageUrl => null;

        public TargetTerm Term { get; }

        public bool IsRising { get; }

        public decimal TargetPrice { get; }

        public decimal StopPrice { get; }

        public DateTime UtcTime { get; }

        #endregion
    }
}
