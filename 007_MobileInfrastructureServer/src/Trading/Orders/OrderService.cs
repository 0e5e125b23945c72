using Common.Domain.Connection;
using Common.Domain.Server;
using Common.Domain.Traders;
using Common.Domain.Trading.Orders;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Server.Trading.MessageBuilding;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Infrastructure.Server.Trading.Orders
{
    /// <summary>
    /// Builds the trading server's order messages and sends them through its connection.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IOrderService))]
    public sealed class OrderService : IOrderService
    {
        private readonly IServerCommunicator _communicator;
        private readonly IDialogService _dialogService;

        public OrderService(IServerCommunicator communicator, IDialogService dialogService)
        {
            _communicator = communicator;
            _dialogService = dialogService;
        }

        public IServerRequest CancelOrder(long orderId)
        {
            return _communicator.SendRequest(new ProtoCancelOrderReq { OrderId = orderId });
        }

        public IServerRequest SendMarketOrder(string symbolName, TradeSide tradeSide, decimal volume, decimal? stopLoss = null, decimal? takeProfit = null)
        {
            var request = _communicator.SendRequest(new ProtoNewOrderReq
            {
                SymbolName = symbolName,
                OrderType = ProtoOrderType.Market,
                TradeSide = (ProtoTradeSide)tradeSide,
                Volume = (double)volume,
                StopLoss = (double)(stopLoss ?? 0),
                TakeProfit = (double)(takeProfit ?? 0)
            });

            var command = new MarketCommand(symbolName, tradeSide, volume);
            request.Complete += answer =>
            {
                if (command.TryReadRefusal(answer))
                {
                    _dialogService.ShowMessageBoxAsync(MobileStrings.Error, command.GetFormattedErrorMessage(), MobileStrings.OK, new PrivateCancellationToken());
                }
            };

            return request;
        }
    }
}
