/*
 * Checks two asset providers against a stub repository whose readiness the test switches.
 * UsdAssetProvider exposes the "USD" asset only while the repository is ready.
 * MinCommissionAssetProvider takes the commission asset from the symbol's quote asset or looks it
 * up by name, depending on the symbol's commission type.
 */
using System;
using Common.Domain.Assets;
using Common.Domain.Symbols;
using Xunit;

namespace Mobile.Tests.Domain
{
    public class AssetProviderTests
    {
        [Fact]
        public void UsdAssetFollowsTheRepositoryReadiness()
        {
            var usd = new TestAsset("USD");
            var repository = new TestAssetRepository();
            repository.Assets["USD"] = usd;
            using var provider = new UsdAssetProvider(repository);

            Assert.False(provider.IsReady);
            // Before readiness, reading UsdAsset throws instead of returning null.
            Assert.Throws<InvalidOperationException>(() => provider.UsdAsset);

            repository.IsReady = true;
            Assert.True(provider.IsReady);
            Assert.Same(usd, provider.UsdAsset);

            // Readiness is not latched: when the repository drops back, the provider becomes
            // unready and throws again.
            repository.IsReady = false;
            Assert.False(provider.IsReady);
            Assert.Throws<InvalidOperationException>(() => provider.UsdAsset);
        }

        [Fact]
        public void MinCommissionAssetIsTheQuoteAssetOrLookedUpByName()
        {
            var eur = new TestAsset("EUR");
            var usd = new TestAsset("USD");
            var repository = new TestAssetRepository { IsReady = true };
            repository.Assets["USD"] = usd;

            using var quoteAssetProvider = new MinCommissionAssetProvider(new TestSymbol(eur, usd, MinCommissionType.QuoteAsset), repository);
            // Here the base asset is USD and the quote asset is EUR, so getting USD proves the
            // asset was found by name and not taken from the quote side.
            using var namedAssetProvider = new MinCommissionAssetProvider(new TestSymbol(usd, eur, MinCommissionType.Currency, "USD"), repository);

            Assert.Same(usd, quoteAssetProvider.Asset);
            Assert.Same(usd, namedAssetProvider.Asset);

            repository.IsReady = false;
            // The quote-asset provider stays ready because its asset comes from the symbol. Only
            // the provider that looks its asset up by name follows the repository.
            Assert.True(quoteAssetProvider.IsReady);
            Assert.False(namedAssetProvider.IsReady);
        }
    }
}
