using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Tile of the options sheet that explains the chart's tooltip.
    /// </summary>
    public interface IChartOptionsSheetTutorialViewModel : IViewModel
    {
        IMobileCommand ShowTutorialCommand { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
