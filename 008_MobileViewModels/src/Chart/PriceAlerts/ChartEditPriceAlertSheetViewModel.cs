/*
 * Backs the sheet for editing an existing price alert. It starts from the alert's price and offers
 * a step size and a digit limit derived from the symbol's digits.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    /// <summary>
    /// Holds the edited price; the tools panel sends it when editing ends.
    /// </summary>
    public sealed class ChartEditPriceAlertSheetViewModel : ViewModel, IChartEditPriceAlertSheetViewModel
    {
        #region Fields

        private decimal _price;

        #endregion

        #region Construction

        public ChartEditPriceAlertSheetViewModel(ChartPriceAlert priceAlert, int digits,
                                                 IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
        {
            _price = priceAlert.Price;
            MaxDigitsAfterDot = digits;
            // One unit in the last digit: digits 2 gives 1 / 100 = 0.01, and digits 0 gives 1.
            PriceStep = 1m / (decimal)System.Math.Pow(10, digits);
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
        }

        #endregion

        #region Properties

        public decimal Price
        {
            get => _price;
            // Only raises the change notification; nothing here checks or sends the new price.
            set => SetProperty(ref _price, value);
        }

        public decimal PriceStep { get; }

        public int MaxDigitsAfterDot { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion
    }
}
