using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Time frame sheet: the favourite time frames, then the footer button.
    /// </summary>
    public interface IChartFramePeriodSheetViewModel : IViewModel
    {
        IUIThreadCollection<IViewModel> Items { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
