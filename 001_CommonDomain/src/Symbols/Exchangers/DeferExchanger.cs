using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Asks the exchanger manager for the conversion and becomes ready when it succeeds. A failed
    /// conversion leaves it not ready, so it never gives an amount.
    /// </summary>
    public sealed class DeferExchanger : ReadyStatusProviderBase, IDeferExchanger
    {
        private IAssetExchanger _assetExchanger;
        private bool _isDisposed;

        public DeferExchanger(IExchangerAsyncManager exchangerAsyncManager, IAsset from, IAsset to, ITradingAccountInfo trader) : base(ThreadKind.Ui)
        {
            exchangerAsyncManager.CreateExchangerAsync(from, to, trader).OnSuccess(r =>
            {
                // A result that comes after Dispose is dropped, so no listener hears of it.
                if (_isDisposed)
                {
                    return;
                }

                _assetExchanger = r.AssetExchanger;
                IsReady = true;
            });
        }

        public decimal? Exchange(decimal amount)
        {
            return _assetExchanger?.Exchange(amount);
        }

        public void Dispose()
        {
            _isDisposed = true;
        }
    }
}
