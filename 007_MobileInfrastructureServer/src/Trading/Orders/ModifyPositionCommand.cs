using Common.Domain.Trading.Modify;

namespace Mobile.Infrastructure.Server.Trading.Orders
{
    /// <summary>
    /// A request to change the protections of a position, with those it changes, and the server's
    /// answer to it.
    /// </summary>
    public sealed class ModifyPositionCommand : TradeCommand, IModifyPositionCommand
    {
        public ModifyPositionCommand(long positionId, bool isStopLossChanged, bool isTakeProfitChanged)
        {
            PositionId = positionId;
            IsStopLossChanged = isStopLossChanged;
            IsTakeProfitChanged = isTakeProfitChanged;
        }

        #region Properties

        public long PositionId { get; }

        public bool IsStopLossChanged { get; }

        public bool IsTakeProfitChanged { get; }

        /// <summary>
        /// The account's positions have no trailing stop.
        /// </summary>
        public bool IsTrailingStopLossChanged => false;

        #endregion
    }
}
