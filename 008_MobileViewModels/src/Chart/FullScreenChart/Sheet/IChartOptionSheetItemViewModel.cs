using Core.Binding.Core;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Options;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Tile of the options sheet for one chart option; a tap switches the option.
    /// </summary>
    public interface IChartOptionSheetItemViewModel : IChartOptionViewModel
    {
        ChartOption ChartOption { get; }

        IMobileCommand ClickCommand { get; }

        bool IsDisabled { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
