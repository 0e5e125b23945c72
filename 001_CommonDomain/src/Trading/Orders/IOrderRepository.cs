using System;
using System.Collections.Generic;

namespace Common.Domain.Trading.Orders
{
    /// <summary>
    /// The pending orders of the trading account, kept as the trading server's events report them.
    /// </summary>
    public interface IOrderRepository
    {
        /// <summary>
        /// Raised after each change of <see cref="Orders"/>.
        /// </summary>
        event Action Changed;

        /// <summary>
        /// In the order the orders were placed.
        /// </summary>
        IReadOnlyList<IOrder> Orders { get; }

        /// <summary>
        /// Adds an order the server placed, or replaces the one of the same id that it changed.
        /// </summary>
        void AddOrUpdate(IOrder order);

        /// <summary>
        /// Drops an order the server filled, cancelled or expired; unknown ids are ignored.
        /// </summary>
        void Remove(long orderId);
    }
}
