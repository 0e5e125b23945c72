/*
 * Supplies stubs for the domain tests' collaborators. TestReadyStatus is the shared base: every
 * set of IsReady raises its events, even when the value does not change. Repositories answer at
 * once from dictionaries the test fills. Request-style sources hand out pending promises and keep
 * them in Requests, so the test decides when each one completes and with what. The market-depth
 * stub locks its list because the scheduled loop calls it from another thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Persistence;
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Common.Domain.Symbols.MarketDepth.Cached;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Tests.Domain
{
    /// <summary>
    /// Server-fed sources that the domain classes read: each holds what the test puts in it.
    /// </summary>
    public class TestReadyStatus : IReadyStatusProvider
    {
        private bool _isReady;

        public bool IsReady
        {
            get => _isReady;
            set
            {
                // IsReadyChanged fires first, then Ready or NotReady. Both fire on every set, so
                // setting true twice raises Ready twice, and the watchlist test relies on this.
                _isReady = value;
                IsReadyChanged?.Invoke();
                (value ? Ready : NotReady)?.Invoke();
            }
        }

        public event Action Ready;
        public event Action NotReady;
        public event Action IsReadyChanged;
    }

    /// <summary>
    /// As a record, TestAsset compares by Name, so two TestAsset("USD") instances are equal.
    /// </summary>
    public sealed record TestAsset(string Name) : IAsset;

    /// <summary>
    /// Record equality covers every field, so a symbol works as a dictionary key by value. Unless
    /// overridden, the commission type is Currency and the minimum and step volumes are 1.
    /// </summary>
    public sealed record TestSymbol(IAsset BaseAsset, IAsset QuoteAsset, MinCommissionType MinCommissionType = MinCommissionType.Currency, string MinCommissionAssetName = null,
        string Name = null, string Description = null, IAssetClass AssetClass = null, decimal MinVolume = 1m, decimal StepVolume = 1m) : ISymbol;

    public sealed class TestAssetRepository : TestReadyStatus, IAssetRepository
    {
        public readonly Dictionary<string, IAsset> Assets = new Dictionary<string, IAsset>();

        /// <summary>
        /// ContainsValue compares by record equality, not by reference.
        /// </summary>
        public bool Contains(IAsset asset) => Assets.ContainsValue(asset);

        public IPromise<GetAssetResult> GetAssetByNameAsync(string assetName, CancellationToken cancellationToken)
            => new Promise<GetAssetResult>(new GetAssetResult(Assets.GetValueOrDefault(assetName)));
    }

    public sealed class TestSymbolRepository : TestReadyStatus, ISymbolRepository
    {
        public List<ISymbol> Symbols { get; } = new List<ISymbol>();

        /// <summary>
        /// The interface sees the same list read-only, while tests add symbols through the public
        /// List.
        /// </summary>
        IReadOnlyList<ISymbol> ISymbolRepository.Symbols => Symbols;

        public readonly List<(string Name, Promise<GetSymbolModelResult> Promise)> Requests = new List<(string, Promise<GetSymbolModelResult>)>();

        public IPromise<GetSymbolModelResult> GetSymbolModelByName(string symbolName, IPublicCancellationToken cancellationToken)
        {
            // The promise stays pending and is tied to the caller's token. The test completes it
            // through Requests, which keeps the name asked for.
            var promise = new Promise<GetSymbolModelResult>(cancellationToken);
            Requests.Add((symbolName, promise));
            return promise;
        }

        public readonly Dictionary<long, ISymbol> ById = new Dictionary<long, ISymbol>();

        public IPromise<GetSymbolModelResult> GetSymbolModelById(long symbolId, IPublicCancellationToken cancellationToken)
            => new Promise<GetSymbolModelResult>(new GetSymbolModelResult(ById.GetValueOrDefault(symbolId)));
    }

    public sealed class TestQuotes : IShiftedQuotesProvider
    {
        public readonly Dictionary<ISymbol, ShiftedQuote> Quotes = new Dictionary<ISymbol, ShiftedQuote>();

        /// <summary>
        /// A symbol with no entry gets the default value for ShiftedQuote.
        /// </summary>
        public ShiftedQuote GetQuote(ISymbol symbol) => Quotes.GetValueOrDefault(symbol);
    }

    public sealed class TestSymbolsForConversion : TestReadyStatus, ISymbolsForConversionCachedProvider
    {
        public readonly List<Promise<SymbolsForConversionResult>> Requests = new List<Promise<SymbolsForConversionResult>>();

        public IPromise<SymbolsForConversionResult> Get(IAsset from, IAsset to)
        {
            // The from and to assets are ignored. Every call adds a new pending promise, so an
            // index in Requests is the order of the call.
            var promise = new Promise<SymbolsForConversionResult>();
            Requests.Add(promise);
            return promise;
        }
    }

    public sealed class TestMarketDepthRefreshService : TestReadyStatus, IMarketDepthRefreshService
    {
        public readonly List<ISymbol> Refreshed = new List<ISymbol>();

        public IPromise<PromiseResult> RefreshMarketDepthFor(ISymbol symbolModel)
        {
            // The lock is needed because the scheduled loop records refreshes on a background
            // thread while the test reads CountOf.
            lock (Refreshed)
            {
                Refreshed.Add(symbolModel);
            }

            // Every refresh reports success at once.
            return new Promise<PromiseResult>(new PromiseResult(true));
        }

        public int CountOf(ISymbol symbol)
        {
            lock (Refreshed)
            {
                // For record symbols, == compares by value, so an equal symbol counts as the same
                // one.
                return Refreshed.Count(s => s == symbol);
            }
        }
    }

    public sealed class TestPersistenceService : IPersistenceService
    {
        public readonly List<Type> Saved = new List<Type>();

        public Task SaveMementoByTypeAsync(Type mementoType)
        {
            Saved.Add(mementoType);
            // The returned task is already complete, so a caller that awaits the save continues at
            // once.
            return Task.CompletedTask;
        }
    }
}
