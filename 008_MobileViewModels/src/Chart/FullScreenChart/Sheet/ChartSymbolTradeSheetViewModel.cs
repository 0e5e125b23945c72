/*
 * Wraps a trade-with-info view model for one symbol, built through an injected factory from the
 * symbol name and the quotes view model the caller passes, alongside the shared chart colours. It
 * is exported per dependency, so each resolution gets its own instance and its own inner view
 * model.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// The chart makes one for its symbol, with the quotes it follows.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IChartSymbolTradeSheetViewModel))]
    public sealed class ChartSymbolTradeSheetViewModel : ViewModel, IChartSymbolTradeSheetViewModel
    {
        public ChartSymbolTradeSheetViewModel(string symbolName, ISymbolQuotesViewModel quotes,
            IFactory<string, ISymbolQuotesViewModel, ISymbolTradeWithInfoViewModel> symbolTradeWithInfoFactory,
            IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
        {
            // The inner view model is created once here and never replaced. Showing another symbol
            // takes a new sheet instance.
            SymbolTradeWithInfoViewModel = symbolTradeWithInfoFactory.Create(symbolName, quotes);
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
        }

        public ISymbolTradeWithInfoViewModel SymbolTradeWithInfoViewModel { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
