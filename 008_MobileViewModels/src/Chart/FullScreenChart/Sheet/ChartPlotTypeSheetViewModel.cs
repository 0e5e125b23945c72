/*
 * Keeps the chart plot type chosen in the sheet and offers one always-enabled command per type:
 * Bars, CandleSticks, Line, Dots and Area. Each command only assigns SelectedChartPlotType. The
 * starting type comes from the build configuration. Because the setter is private, running these
 * commands is the only way to change the type from outside the class, and bindings see each change
 * through PropertyChanged.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.Chart;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Starts from area or candlesticks, as the build configures; each command selects its type.
    /// </summary>
    [Export(typeof(IChartPlotTypeSheetViewModel))]
    public sealed class ChartPlotTypeSheetViewModel : ViewModel, IChartPlotTypeSheetViewModel
    {
        #region Fields

        private ChartPlotType _selectedChartPlotType;

        #endregion

        #region Construction

        public ChartPlotTypeSheetViewModel(IBuildConfiguration buildConfiguration,
                                           IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                           IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            // Only two starting values are possible: Area when IsAreaChartSelectedByDefault is
            // true, CandleSticks otherwise. Bars, Line and Dots can be reached only through the
            // commands.
            _selectedChartPlotType = buildConfiguration.IsAreaChartSelectedByDefault ? ChartPlotType.Area : ChartPlotType.CandleSticks;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            // Each action is an assignment through the private setter, so SetProperty runs on
            // every tap. All five commands use a constant true predicate, so none of them ever
            // needs re-querying.
            SetBarsCommand = mobileRelayCommandFactory.Create(() => SelectedChartPlotType = ChartPlotType.Bars, () => true, true);
            SetCandleSticksCommand = mobileRelayCommandFactory.Create(() => SelectedChartPlotType = ChartPlotType.CandleSticks, () => true, true);
            SetLineCommand = mobileRelayCommandFactory.Create(() => SelectedChartPlotType = ChartPlotType.Line, () => true, true);
            SetDotsCommand = mobileRelayCommandFactory.Create(() => SelectedChartPlotType = ChartPlotType.Dots, () => true, true);
            SetAreaCommand = mobileRelayCommandFactory.Create(() => SelectedChartPlotType = ChartPlotType.Area, () => true, true);
        }

        #endregion

        #region Properties

        public ChartPlotType SelectedChartPlotType
        {
            get => _selectedChartPlotType;
            private set => SetProperty(ref _selectedChartPlotType, value);
        }

        public IMobileCommand SetBarsCommand { get; }

        public IMobileCommand SetCandleSticksCommand { get; }

        public IMobileCommand SetLineCommand { get; }

        public IMobileCommand SetDotsCommand { get; }

        public IMobileCommand SetAreaCommand { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion
    }
}
