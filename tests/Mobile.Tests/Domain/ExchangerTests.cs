/*
 * Tests ExchangerAsyncFactory and ExchangerAsyncManager against stub assets, quotes and a stub
 * source of conversion symbols. An exchanger stays pending until the test completes the matching
 * promise in _symbols.Requests, with the list of symbols that form the route. The exchanger then
 * converts through the quotes, or gives zero when no route is known. The manager caches one
 * pending exchanger for each ordered pair of assets until the conversion source stops being ready.
 */
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Xunit;

namespace Mobile.Tests.Domain
{
    public class ExchangerTests
    {
        private readonly TestAsset _eur = new TestAsset("EUR");
        private readonly TestAsset _usd = new TestAsset("USD");
        private readonly TestAsset _jpy = new TestAsset("JPY");
        /// <summary>
        /// JPY is left out of the repository here. The first test adds it, and the second test
        /// relies on it being unknown.
        /// </summary>
        private readonly TestAssetRepository _assets = new TestAssetRepository { IsReady = true };
        private readonly TestQuotes _quotes = new TestQuotes();
        private readonly TestSymbolsForConversion _symbols = new TestSymbolsForConversion { IsReady = true };

        public ExchangerTests()
        {
            _assets.Assets["EUR"] = _eur;
            _assets.Assets["USD"] = _usd;
        }

        [Fact]
        public void ChainConvertsDirectThenReverseThroughQuotes()
        {
            var eurUsd = new TestSymbol(_eur, _usd);
            var jpyUsd = new TestSymbol(_jpy, _usd);
            _assets.Assets["JPY"] = _jpy;
            // Each quote is keyed by a record symbol, so lookups match by value: an equal
            // TestSymbol finds the same quote.
            _quotes.Quotes[eurUsd] = new ShiftedQuote(1.2m, 1.25m);
            _quotes.Quotes[jpyUsd] = new ShiftedQuote(0.0079m, 0.008m);
            var factory = new ExchangerAsyncFactory(_assets, _quotes, _symbols);

            CreateExchangerResult result = null;
            factory.CreateExchangerAsync(_eur, _jpy).OnCompleted(r => result = r);
            // The exchanger cannot finish until the conversion symbols arrive.
            Assert.Null(result);
            // The route uses EURUSD directly, then JPYUSD in reverse, to get from USD to JPY.
            _symbols.Requests[0].RaiseCompleted(new SymbolsForConversionResult(true, new ISymbol[] { eurUsd, jpyUsd }));

            Assert.True(result.Succeed);
            // 100 EUR sold at the bid is 120 USD, which buys JPY at the ask of 0.008.
            Assert.Equal(15000m, result.AssetExchanger.Exchange(100m));
        }

        [Fact]
        public void SameAssetIsOneToOneAndUnknownAssetIsWorthZero()
        {
            var factory = new ExchangerAsyncFactory(_assets, _quotes, _symbols);

            CreateExchangerResult same = null, unknown = null, noRoute = null;
            factory.CreateExchangerAsync(_usd, _usd).OnCompleted(r => same = r);
            factory.CreateExchangerAsync(_usd, _jpy).OnCompleted(r => unknown = r);
            factory.CreateExchangerAsync(_eur, _usd).OnCompleted(r => noRoute = r);
            // The same-asset and unknown-asset requests are settled without asking the source, so
            // the only request is the EUR to USD one. Here it fails to give a route.
            _symbols.Requests[0].RaiseCompleted(new SymbolsForConversionResult(false, null));

            // A same-asset exchanger returns its input unchanged: 7 becomes 7.
            Assert.Equal(7m, same.AssetExchanger.Exchange(7m));
            Assert.False(unknown.Succeed);
            // A failed result still carries an exchanger, and that exchanger maps every amount to
            // zero.
            Assert.Equal(0m, unknown.AssetExchanger.Exchange(7m));
            Assert.False(noRoute.Succeed);
            Assert.Equal(0m, noRoute.AssetExchanger.Exchange(7m));
        }

        [Fact]
        public void ManagerCachesPerPairUntilTheFactoryIsNotReady()
        {
            var factory = new ExchangerAsyncFactory(_assets, _quotes, _symbols);
            // The manager keys its cache by the ordered pair and cancels through tokens from the
            // given factory.
            using var manager = new ExchangerAsyncManager(factory, new CancellationTokenSourceFactory());

            var first = manager.CreateExchangerAsync(_eur, _usd, null);
            Assert.Same(first, manager.CreateExchangerAsync(_eur, _usd, null));
            // USD to EUR is a separate cache entry from EUR to USD, so two requests reach the
            // source.
            Assert.NotSame(first, manager.CreateExchangerAsync(_usd, _eur, null));
            Assert.Equal(2, _symbols.Requests.Count);

            // Once the source is not ready, completing the first request no longer reaches the
            // cached promise's handler, and the same pair gets a new promise.
            _symbols.IsReady = false;
            CreateExchangerResult cancelled = null;
            first.OnCompleted(r => cancelled = r);
            _symbols.Requests[0].RaiseCompleted(new SymbolsForConversionResult(true, new ISymbol[0]));

            Assert.Null(cancelled);
            Assert.NotSame(first, manager.CreateExchangerAsync(_eur, _usd, null));
        }
    }
}
