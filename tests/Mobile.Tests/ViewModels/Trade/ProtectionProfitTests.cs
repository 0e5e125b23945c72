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
        private readonly TestAsset _eur = new TestAsset("EUR");
        private readonly TestAsset _usd = new TestAsset("USD");
        private readonly TestAssetRepository _assets = new TestAssetRepository { IsReady = true };
        private readonly TestQuotes _quotes = new TestQuotes();
        private readonly TestSymbolsForConversion _conversions = new TestSymbolsForConversion { IsReady = true };
        private readonly TestDepositAsset _deposit = new TestDepositAsset();
        private readonly TestPrice _price = new TestPrice { Value = 1.12m };

        private IProtectionProfitValueSourceFactory CreateFactory()
        {
            _assets.Assets["EUR"] = _eur;
            _assets.Assets["USD"] = _usd;
            var resolver = TestContainer.Build(_assets, _quotes, _conversions, _deposit, new TestAccount());
            return resolver.BeginLifetimeScope(scope => scope.RegisterExports(typeof(ProtectionProfitValueSourceFactory).Assembly, "Chart"))
                .Resolve<IProtectionProfitValueSourceFactory>();
        }

        [Fact]
        public void PendingOrderProfitIsConvertedIntoTheDepositAssetOnceTheRateIsKnown()
        {
            var eurUsd = new TestSymbol(_eur, _usd);
            _quotes.Quotes[eurUsd] = new ShiftedQuote(1.2m, 1.25m);
            _deposit.DepositAsset = _eur;
            _deposit.IsReady = true;
            var changes = 0;

            using var profit = CreateFactory().Create(new TestProtection(eurUsd, true, 1000m, 1.10m), _price);
            profit.ValueChanged += () => changes++;
            Assert.Null(profit.Value);

            // 20 USD of profit buy EUR at the ask of 1.25.
            _conversions.Requests[0].RaiseCompleted(new SymbolsForConversionResult(true, new ISymbol[] { eurUsd }));
            Assert.Equal(16m, profit.Value);
            _price.Value = 1.05m;
            Assert.Equal(-40m, profit.Value);
            Assert.Equal(2, changes);
        }

        [Fact]
        public void PositionProfitUsesThePositionsExchangerWhileTheDepositAssetIsKnown()
        {
            var protection = new TestPositionProtection(new TestSymbol(_eur, _usd), false, 1000m, 1.15m, new OneToOneAssetExchanger());

            using var profit = CreateFactory().Create(protection, _price);
            Assert.Null(profit.Value);

            _deposit.IsReady = true;
            Assert.Equal(30m, profit.Value);
            Assert.Empty(_conversions.Requests);
        }
    }
}
