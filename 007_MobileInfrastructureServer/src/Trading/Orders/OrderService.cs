using Common.Domain.Connection;
using Common.Domain.Server;
using Common.Domain.Trading.Orders;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Trading.Orders
{
    /// <summary>
    /// Builds the trading server's order messages and sends them through its connection.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IOrderService))]
    public sealed class OrderService : IOrderService
    {
        private readonly IServerCommunicator _communicator;

        public OrderService(IServerCommunicator communicator)
        {
            _communicator = communicator;
        }

        public IServerRequest CancelOrder(long orderId)
        {
            return _communicator.SendRequest(new ProtoCancelOrderReq { OrderId = orderId });
        }
    }
}
