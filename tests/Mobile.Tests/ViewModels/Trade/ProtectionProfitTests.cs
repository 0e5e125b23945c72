/*
 * Checks the profit shown for a protection. A pending order's profit waits for a conversion symbol
 * and is then converted into the deposit asset. A position's profit uses the position's own
 * exchanger and only needs the deposit asset. Each test builds the factory from the app's
 * container with its fakes and the "Chart" exports in a lifetime scope.
 */
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Core.Container;
using Mobile.Tests.Domain;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Xunit;

namespace Mobile.Tests.ViewModels.Trade
{
    public class ProtectionProfitTests
    {
        private readonly TestSymbol _eurUsd = new TestSymbol(new TestAsset("EUR"), new TestAsset("USD"));
        private readonly TestSymbolsForConversion _conversions = new TestSymbolsForConversion { IsReady = true };
        private readonly TestQuotes _quotes = new TestQuotes();
        private readonly TestDepositAsset _deposit = new TestDepositAsset();
        private readonly TestPrice _price = new TestPrice { Value = 1.12m };

        private IProtectionProfitValueSourceFactory CreateFactory()
        {
            var assets = new TestAssetRepository { IsReady = true, Assets = { ["EUR"] = _eurUsd.BaseAsset, ["USD"] = _eurUsd.QuoteAsset } };
            var resolver = TestContainer.Build(assets, _quotes, _conversions, _deposit, new TestAccount());
            return resolver.BeginLifetimeScope(scope => scope.RegisterExports(typeof(ProtectionProfitValueSourceFactory).Assembly, "Chart"))
                .Resolve<IProtectionProfitValueSourceFactory>();
        }

        [Fact]
        public void PendingOrderProfitIsConvertedIntoTheDepositAssetOnceTheRateIsKnown()
        {
            // Bid 1.2 and ask 1.25; the deposit asset is EUR, the base asset.
            _quotes.Quotes[_eurUsd] = new ShiftedQuote(1.2m, 1.25m);
            _deposit.DepositAsset = _eurUsd.BaseAsset;
            _deposit.IsReady = true;
            var changes = 0;

            using var profit = CreateFactory().Create(new TestProtection(_eurUsd, true, 1000m, 1.10m), _price);
            profit.ValueChanged += () => changes++;
            // No value until the conversion request completes.
            Assert.Null(profit.Value);

            // 20 USD of profit buy EUR at the ask of 1.25.
            _conversions.Requests[0].RaiseCompleted(new SymbolsForConversionResult(true, new ISymbol[] { _eurUsd }));
            Assert.Equal(16m, profit.Value);
            _price.Value = 1.05m;
            // At 1.05 the buy loses 0.05 × 1000 = 50 USD, which is -40 EUR at the same ask; this
            // and the completed request are the two changes.
            Assert.Equal(-40m, profit.Value);
            Assert.Equal(2, changes);
        }

        [Fact]
        public void PositionProfitUsesThePositionsExchangerWhileTheDepositAssetIsKnown()
        {
            var protection = new TestPositionProtection(_eurUsd, false, 1000m, 1.15m, new OneToOneAssetExchanger());

            using var profit = CreateFactory().Create(protection, _price);
            Assert.Null(profit.Value);

            _deposit.IsReady = true;
            // A sell opened at 1.15 with the price at 1.12 gains 0.03 × 1000 = 30, passed through
            // one to one, and no conversion is requested.
            Assert.Equal(30m, profit.Value);
            Assert.Empty(_conversions.Requests);
        }
    }
}
