using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading.Modify
{
    /// <summary>
    /// Changes the protection of a position.
    /// </summary>
    public interface IModifyPositionCommand : ITradeCommand
    {
        long PositionId { get; }
        bool IsStopLossChanged { get; }
        bool IsTakeProfitChanged { get; }
        bool IsTrailingStopLossChanged { get; }
    }
}
