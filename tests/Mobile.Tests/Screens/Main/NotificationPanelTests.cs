/*
 * Binds a notification panel to its view model, which gets a theme provider. It checks that the
 * panel stays gone while it is empty and shows a trading result when one arrives. Tapping the
 * notification's row empties the list and hides the panel again.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using Mobile.Droid.Infrastructure.Themes;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Notifications;
using Mobile.ViewModels.Notifications;
using Xunit;

namespace Mobile.Tests.Screens.Main
{
    public class NotificationPanelTests
    {
        [Fact]
        public void TradingResultIsShownAndClosedByATap()
        {
            var activity = ScreenHost.Resumed<Activity>();
            var panel = new NotificationPanelView(activity, null);
            activity.SetContentView(panel);
            var viewModel = new NotificationPanelViewModel(new DroidThemeProvider());
            panel.DataContext = viewModel;
            Assert.Equal(ViewStates.Gone, panel.Visibility);

            viewModel.ShowTradingResult(new NotificationViewModel("Buy 1 lot", "Filled at 1.1000"), true);

            Assert.Equal(ViewStates.Visible, panel.Visibility);
            Assert.Equal("Buy 1 lot", panel.FindViewById<TextView>(Resource.Id.notification_title).Text);
            ((View)panel.FindViewById(Resource.Id.single_notification_content).Parent).PerformClick();
            Assert.Empty(viewModel.Notifications);
            Assert.Equal(ViewStates.Gone, panel.Visibility);
        }
    }
}
