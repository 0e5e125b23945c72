/*
 * Trade panel of one symbol that switches between the market-order form and the pending-order
 * form. The header, market form and pending form come from factories that all receive the same
 * symbol and quotes. The four tab commands go through Select, which sets the mode, passes the
 * pending kind on and raises all four selection flags.
 */
using Common.Domain.Trading;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// A symbol's trade panel. A tab, tapped or held, picks the order kind: market shows the
    /// market-order form, the others the pending-order form of that kind. Both forms trade the one
    /// size. The full order screen opens from the advanced link.
    /// </summary>
    [Export(typeof(ISymbolTradeWithInfoViewModel))]
    public sealed class SymbolTradeWithInfoViewModel : ViewModel, ISymbolTradeWithInfoViewModel
    {
        /// <summary>
        /// Starts on the market form, so no pending tab reads as selected at first.
        /// </summary>
        private bool _showMarketOrder = true;

        public SymbolTradeWithInfoViewModel(string symbolName, ISymbolQuotesViewModel quotes,
            IFactory<string, ISymbolQuotesViewModel, ISymbolTradeHeaderViewModel> headerFactory,
            IFactory<string, ISymbolQuotesViewModel, ISymbolTradeViewModel> tradeFactory,
            IFactory<string, ISymbolQuotesViewModel, ISizeViewModel, ISymbolPendingOrderViewModel> pendingOrderFactory,
            IMainThreadChartColorsViewModel mainThreadChartColorsViewModel, INavigationService navigationService, IMobileRelayCommandFactory commandFactory)
        {
            SymbolTradeHeaderViewModel = headerFactory.Create(symbolName, quotes);
            TradeViewModel = tradeFactory.Create(symbolName, quotes);
            // Reuses the quick-trade size view model, so a size typed in one form carries into the
            // other.
            PendingOrderViewModel = pendingOrderFactory.Create(symbolName, quotes, TradeViewModel.QuickTradeViewModel.SizeViewModel);
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            // The new-order screen is pushed by its view model type alone; neither symbol nor
            // quotes are passed to it.
            NavigateToNewOrderScreenCommand = commandFactory.Create(() => navigationService.Push(typeof(ICreateOrderViewModel)), () => true, true);
            MarketOrderCommand = commandFactory.Create(() => Select(null), () => true, true);
            LimitOrderCommand = commandFactory.Create(() => Select(OrderType.Limit), () => true, true);
            StopOrderCommand = commandFactory.Create(() => Select(OrderType.Stop), () => true, true);
            StopLimitOrderCommand = commandFactory.Create(() => Select(OrderType.StopLimit), () => true, true);
        }

        #region Properties

        public ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }

        public ISymbolTradeViewModel TradeViewModel { get; }

        public ISymbolPendingOrderViewModel PendingOrderViewModel { get; }

        public bool ShowMarketOrder => _showMarketOrder;

        public bool LimitOrderSelected => IsSelected(OrderType.Limit);

        public bool StopOrderSelected => IsSelected(OrderType.Stop);

        public bool StopLimitOrderSelected => IsSelected(OrderType.StopLimit);

        /// <summary>
        /// Constant false, so the advanced section never shows.
        /// </summary>
        public bool ShowAdvanced => false;

        public IMobileCommand NavigateToNewOrderScreenCommand { get; }

        public IMobileCommand MarketOrderCommand { get; }

        /// <summary>
        /// Long tap and tap share one command instance, as do the other three tabs.
        /// </summary>
        public IMobileCommand MarketOrderLongTapCommand => MarketOrderCommand;

        public IMobileCommand LimitOrderCommand { get; }

        public IMobileCommand LimitOrderLongTapCommand => LimitOrderCommand;

        public IMobileCommand StopOrderCommand { get; }

        public IMobileCommand StopOrderLongTapCommand => StopOrderCommand;

        public IMobileCommand StopLimitOrderCommand { get; }

        public IMobileCommand StopLimitOrderLongTapCommand => StopLimitOrderCommand;

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion

        /// <summary>
        /// A pending tab counts as selected only while the market form is hidden, even though the
        /// pending view model always holds some type.
        /// </summary>
        private bool IsSelected(OrderType orderType) => !_showMarketOrder && PendingOrderViewModel.OrderType == orderType;

        /// <param name="orderType">The pending kind; null for a market order.</param>
        private void Select(OrderType? orderType)
        {
            // Market passes null and leaves the pending type unchanged; no pending tab reads as
            // selected while the market form shows.
            _showMarketOrder = orderType == null;
            if (orderType.HasValue)
            {
                PendingOrderViewModel.OrderType = orderType.Value;
            }

            // All four flags are raised because any pick can clear the old tab and mark the new
            // one.
            RaisePropertyChanged(nameof(ShowMarketOrder));
            RaisePropertyChanged(nameof(LimitOrderSelected));
            RaisePropertyChanged(nameof(StopOrderSelected));
            RaisePropertyChanged(nameof(StopLimitOrderSelected));
        }
    }
}
