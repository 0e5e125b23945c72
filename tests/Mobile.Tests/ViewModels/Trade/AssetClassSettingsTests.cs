/*
 * Checks that the asset class settings service picks a default trading mode from the asset class
 * and keeps a mode chosen through the writable settings per class. It also checks that fake spread
 * betting is reported whenever the account has it on. The test class listens for trading mode
 * changes and records each asset class it is told about.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;
using Mobile.ViewModels.Persistence.Mementoes;
using Mobile.ViewModels.Services.AssetClass;
using Mobile.ViewModels.Services.AssetClasses;
using Xunit;

namespace Mobile.Tests.ViewModels.Trade
{
    public class AssetClassSettingsTests : ITradingModeChangedListener
    {
        private readonly List<IAssetClass> _changed = new List<IAssetClass>();

        public void OnTradingModeChanged(IAssetClass assetClass) => _changed.Add(assetClass);

        [Fact]
        public void ChosenModeIsKeptPerAssetClassAndFakeSpreadBettingOverridesIt()
        {
            var account = new TestAccount();
            var repository = new TestAssetClasses();
            using var resolver = TestContainer.Build(new AssetsSettingsMemento(), repository, account);
            var service = resolver.Resolve<IAssetClassSettingsService>();
            var forex = new TestAssetClass(1, true);
            // A class that trades in lots starts in Lots, and one that does not starts in
            // StakesAndMargin.
            Assert.Equal(AssetClassTradingMode.Lots, service.GetSettings(forex).TradingMode);
            Assert.Equal(AssetClassTradingMode.StakesAndMargin, service.GetSettings(new TestAssetClass(2, false)).TradingMode);

            var settings = resolver.Resolve<IMobileAssetClassSettingsService>().GetWritableSettings(forex);
            settings.TradingModeChangedEvent.Subscribe(this);
            settings.TradingModeWithoutFakeSpreadBetting = AssetClassTradingMode.StakesAndMargin;
            Assert.Same(forex, Assert.Single(_changed));

            // Fake spread betting wins over the chosen mode while the account has it.
            account.IsFakeSpreadBetting = true;
            Assert.Equal(AssetClassTradingMode.FakeSpreadBetting, service.GetSettings(forex).TradingMode);
            account.IsFakeSpreadBetting = false;
            repository.IsReady = true;
            // Once the repository is ready the service hands out new settings, yet the mode chosen
            // for forex is kept.
            Assert.NotSame(settings, service.GetSettings(forex));
            Assert.Equal(AssetClassTradingMode.StakesAndMargin, service.GetSettings(forex).TradingMode);
        }
    }
}
