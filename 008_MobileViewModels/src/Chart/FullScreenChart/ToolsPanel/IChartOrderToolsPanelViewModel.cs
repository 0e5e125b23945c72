using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// Tools shown while a pending order line is selected on the chart.
    /// </summary>
    public interface IChartOrderToolsPanelViewModel : IViewModel
    {
        /// <summary>
        /// The selected order line; null when none is selected, which disables the tools.
        /// </summary>
        long? OrderId { get; set; }

        IMobileCommand EditCommand { get; }

        IMobileCommand CancelCommand { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
