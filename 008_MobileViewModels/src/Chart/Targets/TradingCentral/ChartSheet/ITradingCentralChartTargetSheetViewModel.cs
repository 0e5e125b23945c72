using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet
{
    /// <summary>
    /// The chart's sheet for a tapped trading signal: its content, in the chart's colours.
    /// </summary>
    public interface ITradingCentralChartTargetSheetViewModel : IViewModel
    {
        TargetActionSheetContentViewModel TargetActionSheetContentViewModel { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
