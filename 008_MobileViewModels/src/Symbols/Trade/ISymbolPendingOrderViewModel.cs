using Common.Domain.Traders;
using Common.Domain.Trading;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SizeControl;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// The pending-order form of the trade panel: the side, the size and the button that places
    /// the order at the price picked on the chart.
    /// </summary>
    public interface ISymbolPendingOrderViewModel : IViewModel
    {
        ISizeViewModel SizeViewModel { get; }

        OrderType OrderType { get; set; }

        /// <summary>
        /// The price the order fills at, as picked on the chart; null until one is picked.
        /// </summary>
        decimal? Price { get; set; }

        TradeSide TradeSide { get; }

        bool IsSellEnabled { get; }

        string CreateOrderButtonTitle { get; }

        bool CanExecutePendingOrder { get; }

        IMobileCommand PlaceOrderCommand { get; }

        IMobileCommand SelectBuyCommand { get; }

        IMobileCommand SelectSellCommand { get; }
    }
}
