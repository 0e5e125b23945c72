using System;
using Common.Domain.Trading.Orders;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// One row of an orders tab: a pending order, with its cancel command.
    /// </summary>
    public sealed class OrderItemViewModel : ViewModel
    {
        public OrderItemViewModel(IOrder order, Action<IOrder> cancel)
        {
            Order = order;
            CancelCommand = new MobileRelayCommand(() => cancel(order), null, true);
        }

        #region Properties

        public IOrder Order { get; }

        public string SymbolName => Order.SymbolName;

        /// <summary>
        /// The side and the kind, e.g. "Buy Limit".
        /// </summary>
        public string Description => $"{TradeSideLocalizationService.ToLocalizedString(Order.TradeSide)} {Order.OrderType}";

        public string Volume => Order.Volume.ToString("0.##");

        public string Price => Order.Price.ToString();

        public IMobileCommand CancelCommand { get; }

        #endregion
    }
}
