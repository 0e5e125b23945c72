/*
 * Caches exchanger promises per source asset, target asset and trading account, so repeated
 * requests share one pending or finished promise from the factory. Disposable exchangers are
 * collected on success and disposed whenever the cache is cleared. The cache is cleared when this
 * wrapper's ready status changes and on disposal. All requests share one cancellation token
 * source, which is replaced each time the factory stops being ready.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Account;
using Core.Container.Attributes;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.Exchangers
{
    [Export(InstanceKind.Singleton, typeof(IExchangerAsyncManager))]
    public sealed class ExchangerAsyncManager : ReadyStatusWrapper, IExchangerAsyncManager
    {
        private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;
        private readonly IExchangerAsyncFactory _exchangerAsyncFactory;
        /// <summary>
        /// Holds the promise rather than the exchanger, so a request made while creation is still
        /// pending gets the same promise. Failed results also stay cached until the next clear.
        /// </summary>
        private readonly IDictionary<AssetExchangerKey, IPromise<CreateExchangerResult>> _cache = new Dictionary<AssetExchangerKey, IPromise<CreateExchangerResult>>();
        private readonly IList<IDisposable> _disposables = new List<IDisposable>();
        /// <summary>
        /// Replaced after cancellation rather than reused. The constructor creates the first one.
        /// </summary>
        private System.Threading.CancellationTokenSource _cancellationTokenSource;

        public ExchangerAsyncManager(IExchangerAsyncFactory exchangerAsyncFactory, ICancellationTokenSourceFactory cancellationTokenSourceFactory) :
            base(exchangerAsyncFactory)
        {
            _exchangerAsyncFactory = exchangerAsyncFactory;
            _cancellationTokenSourceFactory = cancellationTokenSourceFactory;
            _cancellationTokenSource = _cancellationTokenSourceFactory.Create();
            _exchangerAsyncFactory.IsReadyChanged += OnExchangerAsyncFactoryReady;
        }

        public IPromise<CreateExchangerResult> CreateExchangerAsync(IAsset from, IAsset to, ITradingAccountInfo trader)
        {
            // The trader is part of the key but is not passed to the factory.
            var assetExchangerKey = new AssetExchangerKey(from, to, trader);
            if (_cache.ContainsKey(assetExchangerKey))
            {
                return _cache[assetExchangerKey];
            }

            var promise = _exchangerAsyncFactory.CreateExchangerAsync(from, to, _cancellationTokenSource.Token)
                .OnSuccess(r =>
                {
                    // Disposable exchangers are kept so that ClearCache can dispose them along
                    // with the cache entries.
                    if (r.AssetExchanger is IDisposable d)
                    {
                        _disposables.Add(d);
                    }
                });

            _cache.Add(assetExchangerKey, promise);

            return promise;
        }

        /// <summary>
        /// Runs on every factory ready change but acts only when the factory becomes not ready. It
        /// then cancels pending creations through the old token and installs a new source for later
        /// requests.
        /// </summary>
        private void OnExchangerAsyncFactoryReady()
        {
            if (_exchangerAsyncFactory.IsReady)
            {
                return;
            }

            CancelAndDisposeCancellationTokenSource();
            _cancellationTokenSource = _cancellationTokenSourceFactory.Create();
        }

        protected override void OnBeforeIsReadyChangedRaised()
        {
            // Clearing before the event is raised means handlers already see an empty cache.
            ClearCache();
        }

        private void ClearCache()
        {
            _cache.Clear();
            // Exchangers are disposed before the list is emptied. Callers still holding them keep
            // disposed instances.
            _disposables.DisposeAll();
            _disposables.Clear();
        }

        private void CancelAndDisposeCancellationTokenSource()
        {
            _cancellationTokenSource.CancelAndDispose();
        }

        public override void Dispose()
        {
            // Unsubscribing first stops a factory ready change from creating a new token source
            // during disposal.
            _exchangerAsyncFactory.IsReadyChanged -= OnExchangerAsyncFactoryReady;
            ClearCache();
            CancelAndDisposeCancellationTokenSource();

            base.Dispose();
        }
    }
}
