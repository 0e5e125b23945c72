/*
 * Holds a command and the chart colours for a footer item and runs no logic of its own, so what a
 * tap does depends entirely on the command passed in.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// The sheet's footer button; the sheet gives it its command.
    /// </summary>
    public sealed class ChartFramePeriodFooterViewModel : ViewModel, IChartFramePeriodFooterViewModel
    {
        public ChartFramePeriodFooterViewModel(IMobileCommand clickCommand, IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
        {
            // This class never disposes the command it receives.
            ClickCommand = clickCommand;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
        }

        public IMobileCommand ClickCommand { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
