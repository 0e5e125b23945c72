/*
 * Exported factory that builds a new DeferExchanger on every call from a source asset, a target
 * asset and a trading account. Each one receives the single exchanger async manager injected here.
 */
using Common.Domain.Account;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Exchangers
{
    [Export(typeof(IDeferExchangerFactory))]
    public sealed class DeferExchangerFactory : IDeferExchangerFactory
    {
        private readonly IExchangerAsyncManager _exchangerAsyncManager;

        public DeferExchangerFactory(IExchangerAsyncManager exchangerAsyncManager)
        {
            _exchangerAsyncManager = exchangerAsyncManager;
        }

        public IDeferExchanger Create(IAsset from, IAsset to, ITradingAccountInfo trader)
        {
            return new DeferExchanger(_exchangerAsyncManager, from, to, trader);
        }
    }
}
