using Common.Domain.Trading.Modify;

namespace Mobile.Infrastructure.Server.Trading.Orders
{
    /// <summary>
    /// A request to change a pending order, with the fields it changes, and the server's answer
    /// to it.
    /// </summary>
    public sealed class ModifyOrderCommand : TradeCommand, IModifyOrderCommand
    {
        public ModifyOrderCommand(long orderId, ModifiedOrderFields modifiedFields)
        {
            OrderId = orderId;
            ModifiedFields = modifiedFields;
        }

        #region Properties

        public long OrderId { get; }

        public ModifiedOrderFields ModifiedFields { get; }

        #endregion
    }
}
