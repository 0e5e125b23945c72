using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    /// <summary>
    /// Indicator sheet of the chart: the recently used indicators, the search and the editing of
    /// the chart's indicators.
    /// </summary>
    public interface IChartIndicatorSheetViewModel : IViewModel
    {
        IUIThreadCollection<IIndicatorMenuItemViewModel> RecentlyUsedIndicators { get; }

        bool IsRecentlyUsedIndicatorsVisible { get; }

        IMobileCommand Search { get; }

        IMobileCommand Edit { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
