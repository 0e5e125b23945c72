/*
 * Head of a symbol's trade panel. It creates the symbol's info view model through the factory and
 * exposes it together with the shared quotes and chart colours. The status button hides while the
 * symbol's state is Enabled and shows for any other state; the favourite button is always enabled.
 */
using Common.Domain.Symbols;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// The head of a symbol's trade panel. The state icon shows only while the symbol does not
    /// trade; the watchlist star always shows.
    /// </summary>
    [Export(typeof(ISymbolTradeHeaderViewModel))]
    public sealed class SymbolTradeHeaderViewModel : ViewModel, ISymbolTradeHeaderViewModel
    {
        public SymbolTradeHeaderViewModel(string symbolName, ISymbolQuotesViewModel quotesViewModel, IFactory<string, ISymbolInfoViewModel> infoFactory,
            IMainThreadChartColorsViewModel mainThreadChartColorsViewModel)
        {
            // Each header gets its own info view model for this symbol name.
            InfoViewModel = infoFactory.Create(symbolName);
            QuotesViewModel = quotesViewModel;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
        }

        #region Properties

        public ISymbolInfoViewModel InfoViewModel { get; }

        /// <summary>
        /// Computed on every read and never raised as changed here, so a bound view sees the state
        /// as of its first read.
        /// </summary>
        public StatusButtonStatus StatusButtonStatus =>
            InfoViewModel.Status.SymbolState == SymbolState.Enabled ? StatusButtonStatus.Invisible : StatusButtonStatus.Enabled;

        public FavoriteButtonStatus FavoriteButtonStatus => FavoriteButtonStatus.Enabled;

        public ISymbolQuotesViewModel QuotesViewModel { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion
    }
}
