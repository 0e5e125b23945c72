/*
 * Chooses which sheet content to build for a tapped Bbsp signal. It wraps that content in a
 * BbspTargetChartSheetViewModel together with the shared chart colours. Both content factories
 * receive the same symbol context and signal, so the signal's direction is the only decision made
 * here.
 */
using Common.Domain.Context;
using Common.Domain.Trading.Signals.Bbsp;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets
{
    /// <summary>
    /// Makes the sheet of the signal tapped on the chart's symbol: the neutral content for a signal
    /// with no direction, else the long or short one.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Chart", typeof(BbspTargetChartSheetViewModelFactory))]
    public sealed class BbspTargetChartSheetViewModelFactory
    {
        private readonly IFactory<ISymbolContext, IBbspTarget, IBbspLongShortTargetChartSheetContentViewModel> _longShortFactory;
        private readonly IMainThreadChartColorsViewModel _mainThreadChartColorsViewModel;
        private readonly IFactory<ISymbolContext, IBbspTarget, IBbspNeutralTargetChartSheetContentViewModel> _neutralFactory;

        /// <summary>
        /// Keeps nothing between calls beyond these three dependencies, so one Create call never
        /// affects the next.
        /// </summary>
        public BbspTargetChartSheetViewModelFactory(IFactory<ISymbolContext, IBbspTarget, IBbspNeutralTargetChartSheetContentViewModel> neutralFactory,
            IFactory<ISymbolContext, IBbspTarget, IBbspLongShortTargetChartSheetContentViewModel> longShortFactory,
            IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
        {
            _neutralFactory = neutralFactory;
            _longShortFactory = longShortFactory;
            _mainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
        }

        public IViewModel Create(ISymbolContext symbolContext, IBbspTarget target)
        {
            // IsRising has three states: null gives the neutral content, while true and false both
            // give the long-short content, which then tells long from short itself.
            return target.IsRising == null
                ? new BbspTargetChartSheetViewModel<IBbspNeutralTargetChartSheetContentViewModel>(_neutralFactory.Create(symbolContext, target), _mainThreadChartColorsViewModel)
                : new BbspTargetChartSheetViewModel<IBbspLongShortTargetChartSheetContentViewModel>(_longShortFactory.Create(symbolContext, target), _mainThreadChartColorsViewModel);
        }
    }
}
