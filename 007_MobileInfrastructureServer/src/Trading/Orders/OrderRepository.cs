using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Traders;
using Common.Domain.Trading.Orders;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Infrastructure.Server.Trading.Orders
{
    /// <summary>
    /// The account's pending orders, held in memory: listed by the trading server each time its
    /// link is authorized, then kept in step with its executions. Fed on the main thread, read
    /// from any.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IOrderRepository))]
    public sealed class OrderRepository : IOrderRepository
    {
        #region Fields

        private readonly IServerCommunicator _communicator;
        private readonly List<IOrder> _orders = new List<IOrder>();

        #endregion

        public OrderRepository(IServerCommunicator communicator)
        {
            _communicator = communicator;
            _communicator.Ready += Load;
            _communicator.RegisterCallback<ProtoExecutionEvent>(OnExecution);
            if (_communicator.IsReady)
            {
                Load();
            }
        }

        public event Action Changed;

        public IReadOnlyList<IOrder> Orders
        {
            get
            {
                lock (_orders)
                {
                    return _orders.ToArray();
                }
            }
        }

        public void AddOrUpdate(IOrder order)
        {
            lock (_orders)
            {
                var index = _orders.FindIndex(o => o.Id == order.Id);
                if (index < 0)
                {
                    _orders.Add(order);
                }
                else
                {
                    _orders[index] = order;
                }
            }

            Changed?.Invoke();
        }

        public void Remove(long orderId)
        {
            int removed;
            lock (_orders)
            {
                removed = _orders.RemoveAll(o => o.Id == orderId);
            }

            if (removed > 0)
            {
                Changed?.Invoke();
            }
        }

        #region Methods

        private void Load()
        {
            _communicator.SendRequest(new ProtoOrderListReq()).Complete += answer =>
            {
                if (!answer.TryGetResponse(out ProtoOrderListRes list))
                {
                    return;
                }

                lock (_orders)
                {
                    _orders.Clear();
                    _orders.AddRange(list.Order.Select(ToDomain));
                }

                Changed?.Invoke();
            };
        }

        /// <summary>
        /// A pending order placed or amended is listed as it now is; one filled or cancelled leaves
        /// the list. A market order is never listed.
        /// </summary>
        private void OnExecution(ProtoExecutionEvent execution, string clientMessageId)
        {
            switch (execution.ExecutionType)
            {
                case ProtoExecutionType.OrderAccepted:
                case ProtoExecutionType.OrderReplaced:
                    AddOrUpdate(ToDomain(execution.Order));
                    break;
                default:
                    Remove(execution.Order.OrderId);
                    break;
            }
        }

        private static IOrder ToDomain(ProtoOrder order)
        {
            // The proto's enums list their values in the order of the domain's.
            return new Order(order.OrderId, order.SymbolName, (TradeSide)order.TradeSide, (OrderType)order.OrderType, (decimal)order.Volume, (decimal)order.Price);
        }

        #endregion
    }
}
