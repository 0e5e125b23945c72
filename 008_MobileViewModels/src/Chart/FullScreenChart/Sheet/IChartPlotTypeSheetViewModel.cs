using Common.Domain.Chart;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Sheet choosing how the chart plots its bars; one type is selected at a time.
    /// </summary>
    public interface IChartPlotTypeSheetViewModel : IViewModel
    {
        ChartPlotType SelectedChartPlotType { get; }

        IMobileCommand SetBarsCommand { get; }

        IMobileCommand SetCandleSticksCommand { get; }

        IMobileCommand SetLineCommand { get; }

        IMobileCommand SetDotsCommand { get; }

        IMobileCommand SetAreaCommand { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
