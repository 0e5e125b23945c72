using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// The head of the trade panel: the symbol, its day and spread, its state and watchlist star.
    /// </summary>
    public interface ISymbolTradeHeaderViewModel : IViewModel
    {
        ISymbolInfoViewModel InfoViewModel { get; }

        StatusButtonStatus StatusButtonStatus { get; }

        FavoriteButtonStatus FavoriteButtonStatus { get; }

        ISymbolQuotesViewModel QuotesViewModel { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
