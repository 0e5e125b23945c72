using System;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    /// <summary>
    /// Sheet opened from a horizontal line: creates a bid or ask alert at the typed price.
    /// </summary>
    public interface IChartCreatePriceAlertSheetViewModel : IViewModel
    {
        /// <summary>
        /// Null while the typed text is not a price; then no alert can be created.
        /// </summary>
        decimal? Price { get; set; }

        bool LeaveHorizontalLine { get; set; }

        string BidPriceAlertTitle { get; }

        string AskPriceAlertTitle { get; }

        string BidPriceAlertDetails { get; }

        string AskPriceAlertDetails { get; }

        IMobileCommand CreateBidPriceAlertCommand { get; }

        IMobileCommand CreateAskPriceAlertCommand { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        /// <summary>
        /// Raised once an alert is sent, with whether the horizontal line is to stay.
        /// </summary>
        event Action<bool> Created;
    }
}
