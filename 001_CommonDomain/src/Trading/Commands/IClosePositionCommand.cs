namespace Common.Domain.Trading.Commands
{
    /// <summary>
    /// Closes a position, whole or in part.
    /// </summary>
    public interface IClosePositionCommand : ITradeCommand
    {
        bool IsPartial { get; }
        string SubmittedSizeString { get; }
        string SymbolName { get; }
    }
}
