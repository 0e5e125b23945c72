using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    /// <summary>
    /// Sheet moving a price alert to another price, stepped by the symbol's tick.
    /// </summary>
    public interface IChartEditPriceAlertSheetViewModel : IViewModel
    {
        decimal Price { get; set; }

        decimal PriceStep { get; }

        int MaxDigitsAfterDot { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
