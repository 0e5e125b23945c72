/*
 * Builds asset exchangers that convert values from one asset to another and delivers them through
 * promises. Identical assets get a shared one-to-one exchanger at once. Assets missing from the
 * repository get a failed result with a zero-value exchanger. Otherwise the conversion symbol path
 * is fetched asynchronously and turned into direct or reverse exchangers, chained when the path
 * has more than one symbol.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Container.Attributes;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using Core.Framework.Extension.Exceptions;

namespace Common.Domain.Symbols.Exchangers
{
    [Export(InstanceKind.Singleton, typeof(IExchangerAsyncFactory))]
    public class ExchangerAsyncFactory : ReadyStatusWrapper, IExchangerAsyncFactory
    {
        private readonly IAssetRepository _assetRepository;
        private readonly IShiftedQuotesProvider _shiftedQuotesProvider;
        private readonly ISymbolsForConversionCachedProvider _symbolsForConversionProvider;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ExchangerAsyncFactory));
        /// <summary>
        /// Static, so one instance of each is shared by every result from every factory instance.
        /// </summary>
        private static readonly OneToOneAssetExchanger _oneToOneExchanger = new OneToOneAssetExchanger();
        private static readonly AssetExchangerWithZeroValue _zeroValueExchanger = new AssetExchangerWithZeroValue();

        /// <summary>
        /// The repository and the symbol provider are also handed to the ReadyStatusWrapper base.
        /// </summary>
        public ExchangerAsyncFactory(
            IAssetRepository assetRepository,
            IShiftedQuotesProvider shiftedQuotesProvider,
            ISymbolsForConversionCachedProvider symbolsForConversionProvider) : base(assetRepository, symbolsForConversionProvider)
        {
            _assetRepository = assetRepository;
            _shiftedQuotesProvider = shiftedQuotesProvider;
            _symbolsForConversionProvider = symbolsForConversionProvider;
        }

        public IPromise<CreateExchangerResult> CreateExchangerAsync(IAsset @from, IAsset to, CancellationToken? cancellationToken = null)
        {
            // When both arguments are the same asset by ==, the promise completes at once with the
            // shared one-to-one exchanger, and the repository is not checked.
            if (@from == to)
            {
                return new Promise<CreateExchangerResult>(new CreateExchangerResult(true, GetOneToOneExchanger()));
            }

            // Both assets must be in the repository. Otherwise the result reports failure and
            // carries a newly created zero-value exchanger rather than the shared one.
            if (!AllAssetsAreInRepository(@from, to))
            {
                LogAssetIsObsolete();

                return new Promise<CreateExchangerResult>(new CreateExchangerResult(false, new AssetExchangerWithZeroValue()));
            }

            // This promise stays pending, tied to the optional token, until the symbol lookup
            // calls back.
            var promise = new Promise<CreateExchangerResult>(cancellationToken);

            _symbolsForConversionProvider.Get(@from, to).OnCompleted(r =>
                {
                    // A failed lookup still completes the promise, with Succeed false and the
                    // shared zero-value exchanger.
                    if (!r.Succeed)
                    {
                        promise.RaiseCompleted(new CreateExchangerResult(false, GetZeroValueExchanger()));
                    }
                    else
                    {
                        var exchanger = CreateExchanger(from, r.Symbols);
                        promise.RaiseCompleted(new CreateExchangerResult(true, exchanger));
                    }
                }
            );
            return promise;
        }

        /// <summary>
        /// Walks the symbols as a path, keeping the current asset in from. A symbol whose base is
        /// the current asset is used directly and moves the current asset to its quote. Any other
        /// symbol is used reversed and moves it to its base. Example: starting at EUR with EUR/USD
        /// then JPY/USD gives direct (now USD), then reverse, since JPY is not USD (now JPY).
        /// </summary>
        private IAssetExchanger CreateExchanger(IAsset from, IEnumerable<ISymbol> symbols)
        {
            var exchangers = new List<IAssetExchanger>();
            foreach (var symbol in symbols)
            {
                // A null symbol throws inside the lookup callback instead of being skipped.
                if (symbol == null)
                {
                    throw new InvalidOperationException("Not expected null (CTXM-6699)");
                }

                IAssetExchanger assetExchanger;
                if (symbol.BaseAsset == from)
                {
                    assetExchanger = new DirectAssetExchanger(symbol, _shiftedQuotesProvider);
                    from = symbol.QuoteAsset;
                }
                else
                {
                    assetExchanger = new ReverseAssetExchanger(symbol, _shiftedQuotesProvider);
                    from = symbol.BaseAsset;
                }

                exchangers.Add(assetExchanger);
            }

            // A single step returns that exchanger itself. Zero or several steps are wrapped in a
            // ChainedAssetExchanger.
            return exchangers.Count == 1 ? exchangers.Single() : new ChainedAssetExchanger(exchangers);
        }

        private void LogAssetIsObsolete()
        {
            // The info entry carries the full stack trace to show the calling path. The dev error
            // has only the message.
            _logger.Info($"Asset is obsolete. StackTrace {Environment.StackTrace}");
            _logger.DevError("Asset is obsolete.");
        }

        /// <summary>
        /// True for an empty array, since All holds when there is nothing to test.
        /// </summary>
        private bool AllAssetsAreInRepository(params IAsset[] assets)
        {
            return assets.All(asset => _assetRepository.Contains(asset));
        }

        private static OneToOneAssetExchanger GetOneToOneExchanger()
        {
            return _oneToOneExchanger;
        }

        private static AssetExchangerWithZeroValue GetZeroValueExchanger()
        {
            return _zeroValueExchanger;
        }
    }
}
