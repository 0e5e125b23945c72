using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Trading.Orders;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Progress;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// Lists the pending orders that the tab's filter picks from the account's orders, kept in
    /// step with the repository, and cancels them one by one or all at once.
    /// </summary>
    public abstract class OrdersTabViewModelBase : ViewModel, IOrdersTabViewModel, IDisposable
    {
        #region Fields

        private readonly IOrderRepository _orderRepository;
        private readonly IOrderService _orderService;
        private readonly Func<IOrder, bool> _shows;
        private readonly LoadingStatusViewModel _loadingStatusViewModel = new LoadingStatusViewModel();
        private readonly IMobileCommand _cancelAllCommand;
        private IReadOnlyList<OrderItemViewModel> _items = Array.Empty<OrderItemViewModel>();
        private int _cancelsAwaitingAnswer;

        #endregion

        /// <param name="shows">Whether the tab lists an order.</param>
        protected OrdersTabViewModelBase(Func<IOrder, bool> shows, IOrderRepository orderRepository, IOrderService orderService, IMobileRelayCommandFactory commandFactory)
        {
            _shows = shows;
            _orderRepository = orderRepository;
            _orderService = orderService;
            _cancelAllCommand = commandFactory.Create(CancelAll, () => IsCancelAllVisible, true);
            _orderRepository.Changed += UpdateItems;
            UpdateItems();
        }

        #region Properties

        public string Title => MobileStrings.Orders;

        public IReadOnlyList<OrderItemViewModel> Items => _items;

        public bool IsEmpty => _items.Count == 0;

        public IMobileCommand CancelAllCommand => _cancelAllCommand;

        /// <summary>
        /// Offered from two orders on; a single order is cancelled from its row.
        /// </summary>
        public bool IsCancelAllVisible => _items.Count > 1;

        public ILoadingStatusViewModel LoadingStatusViewModel => _loadingStatusViewModel;

        #endregion

        public void Dispose()
        {
            _orderRepository.Changed -= UpdateItems;
            _cancelAllCommand.Dispose();
        }

        #region Private Methods

        private void UpdateItems()
        {
            _items = _orderRepository.Orders.Where(_shows).Select(order => new OrderItemViewModel(order, Cancel)).ToArray();
            RaisePropertyChanged(nameof(Items));
            RaisePropertyChanged(nameof(IsEmpty));
            RaisePropertyChanged(nameof(IsCancelAllVisible));
            _cancelAllCommand.RaiseCanExecuteChanged();
        }

        private void CancelAll()
        {
            foreach (var item in _items)
            {
                Cancel(item.Order);
            }
        }

        /// <summary>
        /// The order leaves the list when the server reports it cancelled; until every answer has
        /// come the tab shows that it is loading.
        /// </summary>
        private void Cancel(IOrder order)
        {
            _loadingStatusViewModel.IsLoading = ++_cancelsAwaitingAnswer > 0;
            _orderService.CancelOrder(order.Id).Complete += _ => _loadingStatusViewModel.IsLoading = --_cancelsAwaitingAnswer > 0;
        }

        #endregion
    }
}
