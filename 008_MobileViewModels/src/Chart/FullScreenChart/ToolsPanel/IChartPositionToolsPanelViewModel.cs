using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// Tools shown while a position line is selected on the chart.
    /// </summary>
    public interface IChartPositionToolsPanelViewModel : IViewModel
    {
        /// <summary>
        /// The selected position line; null when none is selected, which disables the tools.
        /// </summary>
        long? PositionId { get; set; }

        IMobileCommand EditCommand { get; }

        IMobileCommand DoubleCommand { get; }

        IMobileCommand ReverseCommand { get; }

        IMobileCommand CloseSingleTapCommand { get; }

        IMobileCommand CloseDoubleTapCommand { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
