using Common.Domain.Server;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.Trading.Create;
using Core.Connection.Protobuf.Server.Common;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Infrastructure.Server.Trading.Orders
{
    /// <summary>
    /// A pending order sent, with what the server answered when it refused it.
    /// </summary>
    public sealed class CreatePendingOrderCommand : ICreatePendingOrderCommand
    {
        public CreatePendingOrderCommand(string symbolName, TradeSide tradeSide, OrderType orderType, decimal volume)
        {
            SymbolName = symbolName;
            TradeSide = tradeSide;
            OrderType = orderType;
            QuantityOrVolumeString = volume.ToString("0.##");
        }

        #region Properties

        public TradeSide TradeSide { get; }

        public OrderType OrderType { get; }

        public string QuantityOrVolumeString { get; }

        public string SymbolName { get; }

        public ErrorCode? ErrorCode { get; private set; }

        public string ServerErrorMessage { get; private set; }

        #endregion

        /// <summary>
        /// Takes the refusal from the answer: the server's error event, or the failure of the
        /// request. False when the order was accepted.
        /// </summary>
        public bool TryReadRefusal(OperationResultArgs answer)
        {
            if (answer.TryGetResponse(out ProtoOrderErrorEvent error))
            {
                ErrorCode = (ErrorCode)error.ErrorCode;
                ServerErrorMessage = error.Description;
                return true;
            }

            ServerErrorMessage = answer.Exception?.Message;
            return !answer.Succeed;
        }
    }
}
