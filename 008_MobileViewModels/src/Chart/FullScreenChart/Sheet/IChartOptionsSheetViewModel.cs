using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// The chart options sheet: its pages and the page shown.
    /// </summary>
    public interface IChartOptionsSheetViewModel : IViewModel
    {
        IUIThreadCollection<ITabViewModel> Pages { get; }

        ITabViewModel SelectedPage { get; set; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
