/*
 * Backs the sheet for creating a price alert from a chart line. It shows bid and ask titles built
 * from an editable price, the current quotes as fixed details, and two commands that create a bid
 * or an ask alert. Changing Price refreshes both titles and both commands' enabled state. A
 * command that runs hands the side and price to the alerts service, then raises Created with the
 * LeaveHorizontalLine flag.
 */
using System;
using System.Globalization;
using Core.Binding.Core;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    /// <summary>
    /// Starts from the line's price and the current quotes; a price must be above zero to be sent.
    /// </summary>
    public sealed class ChartCreatePriceAlertSheetViewModel : ViewModel, IChartCreatePriceAlertSheetViewModel
    {
        #region Fields

        private readonly IChartPriceAlertsService _chartPriceAlertsService;
        /// <summary>
        /// Nullable so the input can be empty; a null price fails IsPriceValid.
        /// </summary>
        private decimal? _price;
        private bool _leaveHorizontalLine;

        #endregion

        #region Construction

        public ChartCreatePriceAlertSheetViewModel(decimal price, decimal bid, decimal ask,
                                                   IChartPriceAlertsService chartPriceAlertsService,
                                                   IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                                   IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _chartPriceAlertsService = chartPriceAlertsService;
            _price = price;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            // Bid and ask are formatted once with the invariant culture, so these details never
            // update and always use a dot as the separator: 1.2345 shows as 1.2345 on any device.
            BidPriceAlertDetails = string.Format(MobileStrings.CurrentBid_0, bid.ToString(CultureInfo.InvariantCulture));
            AskPriceAlertDetails = string.Format(MobileStrings.CurrentAsk_0, ask.ToString(CultureInfo.InvariantCulture));
            // Both commands use IsPriceValid as their can-execute check.
            CreateBidPriceAlertCommand = mobileRelayCommandFactory.Create(() => Create(PriceAlertSide.Bid), IsPriceValid, true);
            CreateAskPriceAlertCommand = mobileRelayCommandFactory.Create(() => Create(PriceAlertSide.Ask), IsPriceValid, true);
        }

        #endregion

        #region Events

        public event Action<bool> Created;

        #endregion

        #region Properties

        public decimal? Price
        {
            get => _price;
            set
            {
                // Returns early when SetProperty reports no change, so an equal value raises no
                // extra notifications.
                if (!SetProperty(ref _price, value))
                {
                    return;
                }

                RaisePropertyChanged(nameof(BidPriceAlertTitle));
                RaisePropertyChanged(nameof(AskPriceAlertTitle));
                CreateBidPriceAlertCommand.RaiseCanExecuteChanged();
                CreateAskPriceAlertCommand.RaiseCanExecuteChanged();
            }
        }

        public bool LeaveHorizontalLine
        {
            get => _leaveHorizontalLine;
            set => SetProperty(ref _leaveHorizontalLine, value);
        }

        /// <summary>
        /// A null Price formats to nothing, leaving the title without a number.
        /// </summary>
        public string BidPriceAlertTitle => string.Format(MobileStrings.BidReaches_0, Price?.ToString(CultureInfo.InvariantCulture));

        public string AskPriceAlertTitle => string.Format(MobileStrings.AskReaches_0, Price?.ToString(CultureInfo.InvariantCulture));

        public string BidPriceAlertDetails { get; }

        public string AskPriceAlertDetails { get; }

        public IMobileCommand CreateBidPriceAlertCommand { get; }

        public IMobileCommand CreateAskPriceAlertCommand { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion

        #region Private Methods

        private bool IsPriceValid()
        {
            // Lifted comparison: null is not greater than zero, so null, 0 and negatives all fail;
            // 0.01 passes.
            return Price > 0;
        }

        private void Create(PriceAlertSide side)
        {
            // Repeats the check so that Price!.Value below is never read while Price is null.
            if (!IsPriceValid())
            {
                return;
            }

            // The task from CreateAsync goes to IgnoreResult instead of being awaited, so Created
            // is raised without waiting for it.
            _chartPriceAlertsService.CreateAsync(side, Price!.Value).IgnoreResult();
            Created?.Invoke(LeaveHorizontalLine);
        }

        #endregion
    }
}
