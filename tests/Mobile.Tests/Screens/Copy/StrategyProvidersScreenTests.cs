/*
 * Checks the search on the filtered strategy-providers tab. Typed text narrows the list, text with
 * no match shows the no-strategies message, and the cancel button hides the search panel and
 * brings every strategy back. The list is refilled on the UI thread, so each check polls until the
 * expected number of names appears before comparing them.
 */
using System.Linq;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.Tests.Copy;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Xunit;

namespace Mobile.Tests.Screens.Copy
{
    public sealed class StrategyProvidersScreenTests
    {
        [Fact]
        public void TypingSearchesTheStrategiesAndTheCancelButtonShowsThemAll()
        {
            // The strategy source is shared, so it is emptied before the three test names are
            // added.
            CopyScreens.Strategies.All.Clear();
            CopyScreens.Strategies.All.AddRange(new[] { "Gold Trend", "Euro Swing", "Golden Cross" }.Select(n => new TestStrategyProvider(null, n)));
            var viewModel = CopyScreens.Copy.Resolve<IFilteredStrategyProvidersTabViewModel>();
            var view = ScreenHost.Show(new FilteredStrategyProvidersTabView(), viewModel).View;
            ((StrategyProvidersSearchViewModel)viewModel.SearchViewModel).IsSearchVisible = true;
            var filter = view.FindViewById<DecoratedEditText>(Resource.Id.strategyProvidersFilterTextView);
            var list = view.FindViewById<ViewGroup>(Resource.Id.filteredStrategyProvidersListView);
            var noStrategies = view.FindViewById<TextView>(Resource.Id.filteredNoStrategiesFoundTextView);
            // The list is filled on the UI thread: its names are taken once there are as many as awaited.
            string[] Names(int count) => Start.StartTests.WaitFor(() => Trade.OrderScreensTests.All<TextView>(list, Resource.Id.strategyProviderNameTextView).Select(v => v.Text).ToArray() is { } names && names.Length == count ? names : null);
            // Waits for the awaited visibility; if it never comes, the current visibility is
            // returned so the assert shows what was actually there.
            ViewStates NoStrategies(ViewStates awaited) => Start.StartTests.WaitFor(() => noStrategies.Visibility == awaited ? (object)awaited : null) is ViewStates shown ? shown : noStrategies.Visibility;

            Assert.Equal(3, Names(3).Length);
            // Matching ignores case: "gold" finds both names that contain it, in their original
            // order, and drops Euro Swing.
            filter.Text = "gold";
            Assert.Equal(new[] { "Gold Trend", "Golden Cross" }, Names(2));
            Assert.Equal(ViewStates.Gone, NoStrategies(ViewStates.Gone));

            filter.Text = "silver";
            // No name contains "silver", so the list empties and the message shows.
            Assert.Empty(Names(0));
            Assert.Equal(ViewStates.Visible, NoStrategies(ViewStates.Visible));
            Assert.Equal(MobileStrings.StrategyProvidersTabView_NoStrategiesFound, noStrategies.Text);

            // Android's PerformClick returns true only when the view has a click listener, so this
            // also asserts the button is wired.
            Assert.True(view.FindViewById<ImageView>(Resource.Id.strategyProvidersCancelSearchImage).PerformClick());
            Assert.Equal(ViewStates.Gone, view.FindViewById(Resource.Id.strategyProvidersSearchPanelView).Visibility);
            Assert.Equal(3, Names(3).Length);
        }
    }
}
