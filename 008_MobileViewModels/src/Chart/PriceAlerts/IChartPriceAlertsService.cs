using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    /// <summary>
    /// The identity server's price alerts of the charted symbol: created, moved to another price and
    /// removed there. Its events are raised on the UI thread.
    /// </summary>
    public interface IChartPriceAlertsService
    {
        /// <summary>
        /// The alerts that have not fired, as the server last told.
        /// </summary>
        IReadOnlyList<ChartPriceAlert> PriceAlerts { get; }

        /// <summary>
        /// Raised after <see cref="PriceAlerts"/> changed.
        /// </summary>
        event Action PriceAlertsChanged;

        /// <summary>
        /// Raised with an alert that the server fired, once it is out of <see cref="PriceAlerts"/>.
        /// </summary>
        event Action<ChartPriceAlert> PriceAlertFired;

        Task CreateAsync(PriceAlertSide side, decimal price);

        Task ModifyAsync(ChartPriceAlert priceAlert, decimal price);

        Task RemoveAsync(ChartPriceAlert priceAlert);
    }
}
