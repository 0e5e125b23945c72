using Common.Domain.Account;
using Common.Domain.Application.Ready;

namespace Common.Domain.Connection
{
    /// <summary>
    /// State of the connection to the trading server: ready while connected, with the trader
    /// account logged in through it.
    /// </summary>
    public interface IServerConnectionStatusProvider : IReadyStatusProvider
    {
        /// <summary>
        /// Null while no account is logged in.
        /// </summary>
        ITradingAccountInfo CurrentTraderAccount { get; }
    }
}
