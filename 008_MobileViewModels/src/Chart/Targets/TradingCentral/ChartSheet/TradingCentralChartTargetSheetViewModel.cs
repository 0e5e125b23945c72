/*
 * Pairs the action sheet content for a tapped signal with the chart's colours for the view. The
 * content is made from the symbol and the signal through a factory and is owned here, so Dispose
 * passes on to it. The colours view model is only handed through and is not disposed here.
 */
using System;
using Common.Domain.Context;
using Common.Domain.Trading.Signals.Common;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet
{
    /// <summary>
    /// The chart makes one for the signal tapped on its symbol.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ITradingCentralChartTargetSheetViewModel))]
    public sealed class TradingCentralChartTargetSheetViewModel : ViewModel, ITradingCentralChartTargetSheetViewModel, IDisposable
    {
        public TradingCentralChartTargetSheetViewModel(ISymbolContext symbolContext, ITradingCentralTarget target,
            IFactory<ISymbolContext, ITradingCentralTarget, TargetActionSheetContentViewModel> contentFactory,
            IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
        {
            TargetActionSheetContentViewModel = contentFactory.Create(symbolContext, target);
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
        }

        public TargetActionSheetContentViewModel TargetActionSheetContentViewModel { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public void Dispose() => TargetActionSheetContentViewModel.Dispose();
    }
}
