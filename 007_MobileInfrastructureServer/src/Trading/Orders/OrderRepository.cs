using System;
using System.Collections.Generic;
using Common.Domain.Trading.Orders;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Trading.Orders
{
    /// <summary>
    /// The account's pending orders, held in memory for the app's lifetime.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IOrderRepository))]
    public sealed class OrderRepository : IOrderRepository
    {
        #region Fields

        private readonly List<IOrder> _orders = new List<IOrder>();

        #endregion

        public event Action Changed;

        public IReadOnlyList<IOrder> Orders => _orders.ToArray();

        public void AddOrUpdate(IOrder order)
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

            Changed?.Invoke();
        }

        public void Remove(long orderId)
        {
            if (_orders.RemoveAll(o => o.Id == orderId) > 0)
            {
                Changed?.Invoke();
            }
        }
    }
}
