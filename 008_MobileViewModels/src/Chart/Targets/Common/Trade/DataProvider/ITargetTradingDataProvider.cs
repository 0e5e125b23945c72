using System;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider
{
    /// <summary>
    /// The entry and exit levels a trading signal proposes, for the trade form.
    /// </summary>
    public interface ITargetTradingDataProvider : IDisposable
    {
        /// <summary>
        /// True when the signal proposes a buy, false a sell, null when it proposes no side.
        /// </summary>
        bool? IsRising { get; }

        decimal? StopLossPrice { get; }

        decimal? TakeProfitPrice { get; }
    }
}
