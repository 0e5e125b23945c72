using System;

namespace Common.Domain.Trading.Signals.Common
{
    /// <summary>
    /// A trading signal with its analysis story and chart image.
    /// </summary>
    public interface ITradingCentralTarget
    {
        ITargetStory Story { get; }

        string ImageUrl { get; }

        TargetTerm Term { get; }

        /// <summary>
        /// True when the signal expects the price to rise (a buy), false for a fall (a sell).
        /// </summary>
        bool IsRising { get; }

        /// <summary>
        /// The price the signal expects to be reached: the trade's take profit.
        /// </summary>
        decimal TargetPrice { get; }

        /// <summary>
        /// The price at which the signal no longer holds: the trade's stop loss.
        /// </summary>
        decimal StopPrice { get; }

        DateTime UtcTime { get; }
    }
}
