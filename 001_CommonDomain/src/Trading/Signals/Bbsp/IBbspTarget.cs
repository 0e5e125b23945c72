using System;

namespace Common.Domain.Trading.Signals.Bbsp
{
    /// <summary>
    /// A support and resistance signal on the chart: long, short or neutral between its two levels.
    /// </summary>
    public interface IBbspTarget
    {
        /// <summary>
        /// The chart the signal was read from, as the signal names it.
        /// </summary>
        string ChartType { get; }

        DateTime UtcTime { get; }

        /// <summary>
        /// True for a long signal, false for a short one, null for a neutral one.
        /// </summary>
        bool? IsRising { get; }

        decimal ResistPrice { get; }

        decimal SupportPrice { get; }

        /// <summary>
        /// The signal's analysis text.
        /// </summary>
        string Details { get; }
    }
}
