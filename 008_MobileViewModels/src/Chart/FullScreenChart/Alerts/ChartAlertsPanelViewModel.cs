/*
 * Drives a single alert banner. ShowAlert sets the title, icon and visibility together, the hide
 * command clears only the visibility, and the price alerts service feeds the banner through an
 * event handler that formats each fired alert. A new alert overwrites the one shown; alerts are
 * not queued.
 */
using System.Globalization;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Alerts
{
    /// <summary>
    /// Holds the message last shown; tapping the banner hides it. A price alert that fires shows
    /// what it watched for.
    /// </summary>
    [Export("Chart", typeof(IChartAlertsPanelViewModel))]
    public sealed class ChartAlertsPanelViewModel : ViewModel, IChartAlertsPanelViewModel
    {
        #region Fields

        private string _title;
        private AlertMessageIcon _icon;
        private bool _isVisible;

        #endregion

        #region Construction

        public ChartAlertsPanelViewModel(IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                         IMobileRelayCommandFactory mobileRelayCommandFactory,
                                         IChartPriceAlertsService chartPriceAlertsService)
        {
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            // Hiding keeps Title and Icon as they were; the next ShowAlert replaces them.
            HideAlertCommand = mobileRelayCommandFactory.Create(() => IsVisible = false, () => true, true);
            // The side chooses the bid text, and any other side gets the ask text. The price is
            // formatted with the invariant culture, so it always uses a dot as the decimal
            // separator, whatever the device language.
            chartPriceAlertsService.PriceAlertFired += priceAlert => ShowAlert(string.Format(
                priceAlert.Side == PriceAlertSide.Bid ? MobileStrings.BidReaches_0 : MobileStrings.AskReaches_0,
                priceAlert.Price.ToString(CultureInfo.InvariantCulture)), AlertMessageIcon.Info);
        }

        #endregion

        #region Properties

        public string Title
        {
            get => _title;
            private set => SetProperty(ref _title, value);
        }

        public AlertMessageIcon Icon
        {
            get => _icon;
            private set => SetProperty(ref _icon, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            private set => SetProperty(ref _isVisible, value);
        }

        public IMobileCommand HideAlertCommand { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion

        #region Public Methods

        public void ShowAlert(string title, AlertMessageIcon icon)
        {
            // Title and icon are set before IsVisible, so a view that reacts to visibility already
            // sees the new message.
            Title = title;
            Icon = icon;
            // If the banner is already showing, IsVisible does not change, and only Title and Icon
            // raise changes.
            IsVisible = true;
        }

        #endregion
    }
}
