/*
 * Exercises the chart bottom sheets in a resumed MainActivity. Each test seeds a memento from the
 * app-wide resolver, inflates a sheet on the UI thread with its view model as DataContext, and
 * taps views. It then checks what a freshly built PersistenceService reads back. Reload builds
 * that service over Android platform storage, so the checks see only what was written out, not the
 * live mementos. Mementos are always set before the sheet gets its DataContext.
 */
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Common.Domain.Chart;
using Core.Framework.Extension.Application;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Infrastructure.Persistence;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using Mobile.ViewModels.Chart.Settings;
using Xunit;

namespace Mobile.Tests.Screens.Chart
{
    public class ChartSheetsTests
    {
        private static PersistenceService Reload() => new PersistenceService(new DroidPlatformSpecificSettingsStorage(Application.Context), typeof(MainApplication).Assembly);

        private static BindableFlowLayout ShowFramePeriods(MainActivity activity, params ChartFramePeriod[] favorites)
        {
            // Favorites are set, and the first one selected, before the sheet binds, so it shows
            // them from the start.
            var memento = Resolver.Instance.Resolve<ChartFramePeriodsMemento>();
            (memento.FavoriteFramePeriods, memento.SelectedFramePeriod) = (favorites.ToList(), favorites[0]);
            var sheet = new ChartFramePeriodSheetView(activity);
            // The sheet joins the content frame and gets its DataContext in one UI-thread call.
            ScreenHost.OnUI(() => { activity.ContentFrame.AddView(sheet); sheet.DataContext = Resolver.Instance.Resolve<IChartFramePeriodSheetViewModel>(); });
            return sheet.FindViewById<BindableFlowLayout>(Resource.Id.bindableFlowLayout);
        }

        /// <summary>
        /// Text items are clicked through their text view and others through their image view,
        /// whichever is found first.
        /// </summary>
        private static void Tap(BindableFlowLayout items, int index) =>
            ScreenHost.OnUI(() => { (items.GetChildAt(index).FindViewById<View>(Resource.Id.basic_text_selectable_view_text) ?? items.GetChildAt(index).FindViewById<View>(Resource.Id.imageView)).PerformClick(); });

        [Fact]
        public void ATimeFrameIsPickedAndAnotherMarkedFavouriteAndBothAreSaved()
        {
            var items = ShowFramePeriods(ScreenHost.Resumed<MainActivity>(), ChartFramePeriod.M1, ChartFramePeriod.H1);
            // Child 1 is H1, so the shown children follow the favorites order.
            Assert.Equal("H1", items.GetChildAt(1).FindViewById<TextView>(Resource.Id.basic_text_selectable_view_text).Text);

            Tap(items, 1);
            // Index 2 is the child right after the two favorites. After that tap the layout holds
            // 27 children.
            Tap(items, 2);
            Assert.Equal(27, items.ChildCount);
            // Uses the ChartFramePeriod value as the child index, so the test relies on the
            // expanded list following enum order.
            Tap(items, (int)ChartFramePeriod.M5);

            var saved = Reload().Get<ChartFramePeriodsMemento>();
            Assert.Equal(ChartFramePeriod.H1, saved.SelectedFramePeriod);
            // Favorites are saved as M1, M5, H1, not in tap order, and H1 stays selected.
            Assert.Equal(new[] { ChartFramePeriod.M1, ChartFramePeriod.M5, ChartFramePeriod.H1 }, saved.FavoriteFramePeriods);
        }

        [Fact]
        public void TheLastFavouriteTimeFrameCannotBeUnmarked()
        {
            var items = ShowFramePeriods(ScreenHost.Resumed<MainActivity>(), ChartFramePeriod.D1);
            // Index 1 is the child right after the single favorite, the same position index 2 had
            // with two favorites.
            Tap(items, 1);

            Tap(items, (int)ChartFramePeriod.D1);

            // D1 is still the only favorite after being tapped in the full list.
            Assert.Equal(new[] { ChartFramePeriod.D1 }, Resolver.Instance.Resolve<ChartFramePeriodsMemento>().FavoriteFramePeriods);
        }

        [Fact]
        public void ARecentlyUsedIndicatorPickedGoesOnTheChartAndToTheTop()
        {
            var activity = ScreenHost.Resumed<MainActivity>();
            var memento = Resolver.Instance.Resolve<ChartIndicatorsMemento>();
            (memento.ChartIndicators, memento.RecentlyUsedIndicators) = (new(), new() { "SMA", "RSI" });
            var sheet = new ChartIndicatorSheetView(activity);
            ScreenHost.OnUI(() => { activity.ContentFrame.AddView(sheet); sheet.DataContext = Resolver.Instance.Resolve<IChartIndicatorSheetViewModel>(); });
            var list = sheet.FindViewById<DecoratedRecyclerView>(Resource.Id.chart_indicator_sheet_recently_used);
            TextView Row(int index) => list.GetChildAt(index).FindViewById<TextView>(Resource.Id.chart_indicator_sheet_item_name);

            // Row 1 is RSI.
            ScreenHost.OnUI(() => { Row(1).PerformClick(); });

            // The picked indicator moves to the top of the recent list.
            Assert.Equal(("RSI", "SMA"), (Row(0).Text, Row(1).Text));
            var saved = Reload().Get<ChartIndicatorsMemento>();
            // RSI is now the only chart indicator and leads the saved recent list.
            Assert.Equal(("RSI", "RSI SMA"), (string.Join(" ", saved.ChartIndicators), string.Join(" ", saved.RecentlyUsedIndicators)));
        }

        [Fact]
        public void AnOptionSwitchedOnItsPageIsSavedAndADisabledOneIsNot()
        {
            var activity = ScreenHost.Resumed<MainActivity>();
            var settings = Resolver.Instance.Resolve<IChartSettingsPersistenceService>();
            // Cleared so that only the taps below can set option flags.
            settings.Options = 0;

            var sheet = new ChartOptionsSheetView(activity);
            ScreenHost.OnUI(() => { activity.ContentFrame.AddView(sheet); sheet.DataContext = Resolver.Instance.Resolve<IChartOptionsSheetViewModel>(); });
            // The first options page fragment's view is read on the UI thread.
            var page = ScreenHost.OnUI(() => activity.SupportFragmentManager.Fragments.OfType<ChartOptionsSheetPage1View>().First().View);
            ScreenHost.OnUI(() => { page.FindViewById<ChartOptionsSheetItemView>(Resource.Id.askOption).PerformClick(); });
            ScreenHost.OnUI(() => { page.FindViewById<ChartOptionsSheetItemView>(Resource.Id.targetsOption).PerformClick(); });

            // Only AskLine is set; the targets tap changed nothing.
            Assert.Equal(ChartOption.AskLine, settings.Options);
            // The stored settings match the live value.
            Assert.Equal(ChartOption.AskLine, Reload().Get<ChartSettingsMemento>().Options);
        }
    }
}
