using Common.Domain.Server;
using Common.Domain.Trading.Modify;
using Core.Connection.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Trading.Orders
{
    /// <summary>
    /// A request to change a pending order, with the fields it changes, and the server's answer
    /// to it.
    /// </summary>
    public sealed class ModifyOrderCommand : IModifyOrderCommand
    {
        public ModifyOrderCommand(long orderId, ModifiedOrderFields modifiedFields)
        {
            OrderId = orderId;
            ModifiedFields = modifiedFields;
        }

        #region Properties

        public long OrderId { get; }

        public ModifiedOrderFields ModifiedFields { get; }

        /// <summary>
        /// Why the server refused the change; set by <see cref="TryReadRefusal"/>.
        /// </summary>
        public string ServerErrorMessage { get; private set; }

        #endregion

        public bool TryReadRefusal(OperationResultArgs answer)
        {
            if (answer.TryGetResponse(out ProtoOrderErrorEvent error))
            {
                ServerErrorMessage = error.Description;
                return true;
            }

            ServerErrorMessage = answer.Exception?.Message;
            return !answer.Succeed;
        }
    }
}
