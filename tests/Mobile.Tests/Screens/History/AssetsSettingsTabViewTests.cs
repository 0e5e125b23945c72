/*
 * Checks that a trading mode picked in the asset settings list is stored for its asset class and
 * is still shown after the asset classes load again. The list is filled from a test source of
 * asset classes that reports ready, with Forex in row 0 and Stocks in row 1. The combo boxes are
 * read and tapped through the popup helpers of AlertRowsTests.
 */
using Android.Widget;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Settings;
using Mobile.LocalizedStrings;
using Mobile.Tests.ViewModels.Trade;
using Mobile.ViewModels.Persistence.Mementoes;
using Mobile.ViewModels.Services.AssetClass;
using Mobile.ViewModels.Settings.AssetsSettings;
using Xunit;

namespace Mobile.Tests.Screens.History
{
    public class AssetsSettingsTabViewTests
    {
        [Fact]
        public void APickedTradingModeIsKeptForItsAssetClass()
        {
            var forex = new TestAssetClass(1, true, "Forex");
            var assetClasses = new TestAssetClasses { IsReady = true };
            assetClasses.AssetClasses.AddRange(new[] { forex, new TestAssetClass(2, false, "Stocks") });
            using var resolver = TestContainer.Build(assetClasses, new TestAccount(), new AssetsSettingsMemento());
            var view = ScreenHost.Show(new AssetsSettingsTabView(), resolver.Resolve<AssetsSettingsTabViewModel>()).View;
            var list = view.FindViewById<DecoratedRecyclerView>(Resource.Id.AssetsList);
            ComboBox Combo(int row) => list.GetChildAt(row).FindViewById<ComboBox>(Resource.Id.AssetClassOptionComboBox);
            // The two rows start on different modes: Forex on lots and Stocks on stakes and
            // margin.
            Assert.Equal(("Forex", MobileStrings.Lots, MobileStrings.StakesAndMargin),
                (list.GetChildAt(0).FindViewById<TextView>(Resource.Id.Name).Text, AlertRowsTests.ComboTexts(Combo(0))[0], AlertRowsTests.ComboTexts(Combo(1))[0]));

            Combo(0).PerformClick();
            // Row 1 of the popup is stakes and margin, and the pick is stored by the settings
            // service for Forex.
            AlertRowsTests.Popup(Combo(0)).ListView.GetChildAt(1).PerformClick();
            Assert.Equal(AssetClassTradingMode.StakesAndMargin, resolver.Resolve<IAssetClassSettingsService>().GetSettings(forex).TradingMode);

            // The asset classes come again (e.g. after a reconnect): the rows are made anew, with the kept mode.
            assetClasses.IsReady = false;
            // After the rows are made again, Forex still shows the stored mode rather than its
            // starting one.
            Assert.Equal(MobileStrings.StakesAndMargin, AlertRowsTests.ComboTexts(Combo(0))[0]);
        }
    }
}
