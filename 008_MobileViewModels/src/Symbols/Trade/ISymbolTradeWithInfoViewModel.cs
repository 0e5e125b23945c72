using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// A symbol's trade panel: its head, the order-kind tabs (market, limit, stop, stop limit)
    /// and the form of the chosen kind.
    /// </summary>
    public interface ISymbolTradeWithInfoViewModel : IViewModel
    {
        ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }

        ISymbolTradeViewModel TradeViewModel { get; }

        ISymbolPendingOrderViewModel PendingOrderViewModel { get; }

        bool ShowMarketOrder { get; }

        bool LimitOrderSelected { get; }

        bool StopOrderSelected { get; }

        bool StopLimitOrderSelected { get; }

        /// <summary>
        /// The panel offers only the link to the full order screen instead of the tabs.
        /// </summary>
        bool ShowAdvanced { get; }

        IMobileCommand NavigateToNewOrderScreenCommand { get; }

        IMobileCommand MarketOrderCommand { get; }

        IMobileCommand MarketOrderLongTapCommand { get; }

        IMobileCommand LimitOrderCommand { get; }

        IMobileCommand LimitOrderLongTapCommand { get; }

        IMobileCommand StopOrderCommand { get; }

        IMobileCommand StopOrderLongTapCommand { get; }

        IMobileCommand StopLimitOrderCommand { get; }

        IMobileCommand StopLimitOrderLongTapCommand { get; }

        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}
