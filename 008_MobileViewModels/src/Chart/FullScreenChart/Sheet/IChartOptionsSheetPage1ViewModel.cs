/*
 * Declares the first options tab: eight option items for ask and bid, positions and orders, period
 * separators, tick volume, targets and price alerts, plus the chart colours. All eight share the
 * IChartOptionSheetItemViewModel type and expose only getters.
 */
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// First page of the options sheet: what the chart draws.
    /// </summary>
    public interface IChartOptionsSheetPage1ViewModel : ITabViewModel
    {
        IChartOptionSheetItemViewModel AskOption { get; }

        IChartOptionSheetItemViewModel BidOption { get; }

        IChartOptionSheetItemViewModel PositionsOption { get; }

        IChartOptionSheetItemViewModel OrdersOption { get; }

        IChartOptionSheetItemViewModel PeriodSeparatorsOption { get; }

        IChartOptionSheetItemViewModel TickVolumeOption { get; }

        IChartOptionSheetItemViewModel TargetsOption { get; }

        IChartOptionSheetItemViewModel PriceAlertsOption { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
