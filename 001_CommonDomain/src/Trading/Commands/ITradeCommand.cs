namespace Common.Domain.Trading.Commands
{
    /// <summary>
    /// A trade request sent to the server, with the server's error when it was refused.
    /// </summary>
    public interface ITradeCommand
    {
        /// <summary>
        /// Null when the server gave no known code.
        /// </summary>
        ErrorCode? ErrorCode { get; }

        string ServerErrorMessage { get; }
    }
}
