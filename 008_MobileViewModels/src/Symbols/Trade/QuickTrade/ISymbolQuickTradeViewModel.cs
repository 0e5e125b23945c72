using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
    /// <summary>
    /// The sell and buy buttons of the trade panel when quick trade is on, with the size they
    /// trade: a tap sends the market order at once.
    /// </summary>
    public interface ISymbolQuickTradeViewModel : IViewModel
    {
        ISymbolQuotesViewModel QuotesViewModel { get; }

        bool ShowMarketSentiments { get; }

        IMobileCommand SellCommand { get; }

        IMobileCommand BuyCommand { get; }

        IMobileCommand SellDoubleTapCommand { get; }

        IMobileCommand BuyDoubleTapCommand { get; }

        ISizeViewModel SizeViewModel { get; }

        bool AllowEdit { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
