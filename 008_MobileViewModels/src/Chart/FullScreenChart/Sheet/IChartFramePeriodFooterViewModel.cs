using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// The button after the time frames, which switches the sheet to editing the favourites and back.
    /// </summary>
    public interface IChartFramePeriodFooterViewModel : IViewModel
    {
        IMobileCommand ClickCommand { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
