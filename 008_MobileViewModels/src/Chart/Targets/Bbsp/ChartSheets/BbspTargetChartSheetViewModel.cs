using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets
{
    /// <summary>
    /// The chart makes one for the signal tapped, with the content for the signal's kind.
    /// </summary>
    public sealed class BbspTargetChartSheetViewModel<TContent> : ViewModel, IBbspTargetChartSheetViewModel<TContent>
    {
        public BbspTargetChartSheetViewModel(TContent contentViewModel, IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
        {
            ContentViewModel = contentViewModel;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
        }

        public TContent ContentViewModel { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
