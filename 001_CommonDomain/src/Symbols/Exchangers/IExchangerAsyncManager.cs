using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;

namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Gives cached exchangers per pair of assets and trading account.
    /// </summary>
    public interface IExchangerAsyncManager : IReadyStatusProvider
    {
        IPromise<CreateExchangerResult> CreateExchangerAsync(IAsset from, IAsset to, ITradingAccountInfo trader);
    }
}
