using Common.Domain.Server;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Core.Connection.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Trading.Orders
{
    /// <summary>
    /// A trade request sent, with what the server answered when it refused it.
    /// </summary>
    public abstract class TradeCommand : ITradeCommand
    {
        #region Properties

        public ErrorCode? ErrorCode { get; private set; }

        public string ServerErrorMessage { get; private set; }

        #endregion

        /// <summary>
        /// Takes the refusal from the answer: the server's error event, or the failure of the
        /// request. False when the request was accepted.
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
