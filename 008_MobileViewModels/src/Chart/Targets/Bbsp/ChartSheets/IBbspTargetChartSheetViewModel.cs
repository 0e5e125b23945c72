using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets
{
    /// <summary>
    /// The chart's sheet for a tapped support and resistance signal: its content, in the chart's colours.
    /// </summary>
    public interface IBbspTargetChartSheetViewModel<out TContent> : IViewModel
    {
        TContent ContentViewModel { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
