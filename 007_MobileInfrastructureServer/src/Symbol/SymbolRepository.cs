/*
 * Holds the account's asset classes, assets and symbols from the trading server's symbol list. The
 * list is fetched each time the link is ready and set aside for look-ups when the link goes down.
 * Look-ups return promises: while the list isn't loaded, their work is queued in _waiting and run
 * once Load has stored the new list; afterwards they run at once. One lock guards the loaded flag,
 * the queue and the swap of the lists, so a look-up is either queued before the queue is drained
 * or runs against the new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Mobile.Infrastructure.Server.Symbol
{
    /// <summary>
    /// The account's asset classes, assets and symbols, asked of the trading server each time its
    /// link is authorized; ready once they have come. A look-up made before waits for them.
    /// Fed on the main thread; looked up from any.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ISymbolRepository), typeof(IAssetRepository), typeof(IAssetClassRepository),
        typeof(ISymbolsForConversionCachedProvider), typeof(IAssetLoader))]
    public sealed class SymbolRepository : ReadyStatusProviderBase, ISymbolRepository, IAssetRepository, IAssetClassRepository,
        ISymbolsForConversionCachedProvider, IAssetLoader
    {
        #region Fields

        private readonly IServerCommunicator _communicator;
        /// <summary>
        /// Look-ups made while not loaded; each completes its own promise.
        /// </summary>
        private readonly List<Action> _waiting = new List<Action>();
        private IReadOnlyDictionary<string, AssetModel> _assets = new Dictionary<string, AssetModel>();
        private IReadOnlyList<SymbolModel> _symbols = Array.Empty<SymbolModel>();
        /// <summary>
        /// Read and written only under the lock on _waiting.
        /// </summary>
        private bool _isLoaded;

        #endregion

        #region Construction

        public SymbolRepository(IServerCommunicator communicator)
            : base(ThreadKind.Main)
        {
            _communicator = communicator;
            _communicator.Ready += Load;
            _communicator.NotReady += OnNotReady;
            // Ready fires only on later changes, so a link that is already ready is loaded here.
            if (_communicator.IsReady)
            {
                Load();
            }
        }

        #endregion

        #region Properties

        public IReadOnlyList<ISymbol> Symbols => _symbols;

        public IReadOnlyList<IAssetClass> AssetClasses { get; private set; } = Array.Empty<IAssetClass>();

        public event Action<IEnumerable<IAsset>> Loaded;

        #endregion

        #region Methods

        public IPromise<GetSymbolModelResult> GetSymbolModelByName(string symbolName, IPublicCancellationToken cancellationToken)
        {
            var promise = new Promise<GetSymbolModelResult>(cancellationToken);
            WhenLoaded(() => promise.RaiseCompleted(new GetSymbolModelResult(_symbols.FirstOrDefault(symbol => symbol.Name == symbolName))));
            return promise;
        }

        public IPromise<GetSymbolModelResult> GetSymbolModelById(long symbolId, IPublicCancellationToken cancellationToken)
        {
            var promise = new Promise<GetSymbolModelResult>(cancellationToken);
            WhenLoaded(() => promise.RaiseCompleted(new GetSymbolModelResult(_symbols.FirstOrDefault(symbol => symbol.Id == symbolId))));
            return promise;
        }

        public bool Contains(IAsset asset)
        {
            return _assets.Values.Contains(asset);
        }

        public IPromise<GetAssetResult> GetAssetByNameAsync(string assetName, CancellationToken cancellationToken)
        {
            var promise = new Promise<GetAssetResult>(cancellationToken);
            WhenLoaded(() => promise.RaiseCompleted(new GetAssetResult(_assets.GetValueOrDefault(assetName))));
            return promise;
        }

        /// <summary>
        /// The symbol that joins the two assets, or else two symbols joined through a third asset;
        /// none is a failure.
        /// </summary>
        public IPromise<SymbolsForConversionResult> Get(IAsset from, IAsset to)
        {
            var promise = new Promise<SymbolsForConversionResult>();
            WhenLoaded(() =>
            {
                var direct = _symbols.FirstOrDefault(symbol => Joins(symbol, from, to));
                // Example: from EUR to JPY with no EURJPY listed, EURUSD holds EUR, so its other
                // asset USD is tried, and USDJPY joins USD and JPY, giving the path EURUSD then
                // USDJPY. The first symbol in list order that reaches a second one wins; with
                // none, the path is null and the result fails.
                var path = direct != null
                    ? new ISymbol[] { direct }
                    : _symbols.Where(first => first.BaseAsset == from || first.QuoteAsset == from)
                        .Select(first => new ISymbol[] { first, _symbols.FirstOrDefault(second => Joins(second, first.BaseAsset == from ? first.QuoteAsset : first.BaseAsset, to)) })
                        .FirstOrDefault(pair => pair[1] != null);
                promise.RaiseCompleted(new SymbolsForConversionResult(path != null, path));
            });
            return promise;
        }

        /// <summary>
        /// A symbol joins the two assets in either direction, as base and quote or as quote and
        /// base.
        /// </summary>
        private static bool Joins(ISymbol symbol, IAsset one, IAsset other)
        {
            return symbol.BaseAsset == one && symbol.QuoteAsset == other || symbol.BaseAsset == other && symbol.QuoteAsset == one;
        }

        private void WhenLoaded(Action action)
        {
            lock (_waiting)
            {
                if (!_isLoaded)
                {
                    _waiting.Add(action);
                    return;
                }
            }

            // The action runs outside the lock, on the caller's thread.
            action();
        }

        private void Load()
        {
            _communicator.SendRequest(new ProtoSymbolsListReq()).Complete += answer =>
            {
                // A refused or failed list changes nothing: the old lists stay, and queued
                // look-ups keep waiting until the next ready link is loaded.
                if (!answer.TryGetResponse(out ProtoSymbolsListRes list))
                {
                    return;
                }

                // Asset classes are keyed by id and assets by name; a duplicate id or name makes
                // ToDictionary throw.
                var assetClasses = list.AssetClass.ToDictionary(assetClass => assetClass.Id, assetClass => new AssetClassModel(assetClass));
                var assets = list.AssetName.ToDictionary(name => name, name => new AssetModel(name));
                Action[] waiting;
                lock (_waiting)
                {
                    _assets = assets;
                    AssetClasses = assetClasses.Values.ToArray();
                    // A symbol whose asset class or asset names aren't in the list gets null for
                    // them.
                    _symbols = list.Symbol.Select(symbol => new SymbolModel(symbol, assetClasses.GetValueOrDefault(symbol.AssetClassId),
                        assets.GetValueOrDefault(symbol.BaseAssetName), assets.GetValueOrDefault(symbol.QuoteAssetName))).ToArray();
                    _isLoaded = true;
                    // The queue is copied and cleared inside the lock; the copied actions run
                    // after it is released, so none of them runs while holding it.
                    waiting = _waiting.ToArray();
                    _waiting.Clear();
                }

                // Ready status and Loaded are raised after the swap and before the queued look-ups
                // run.
                IsReady = true;
                Loaded?.Invoke(assets.Values);
                Array.ForEach(waiting, action => action());
            };
        }

        /// <summary>
        /// Another account's link may list other symbols: look-ups wait for them.
        /// </summary>
        private void OnNotReady()
        {
            lock (_waiting)
            {
                // Only the flag is cleared: Symbols and AssetClasses keep the old lists until the
                // next load replaces them.
                _isLoaded = false;
            }

            IsReady = false;
        }

        #endregion
    }
}
