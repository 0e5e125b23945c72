/*
 * Checks the alert settings rows that bind push and email switches and a margin level combo box to
 * their view models. ShowRows hosts the rows in a resumed activity's DecoratedRecyclerView. It
 * uses the app's alert item layout and a holder class looked up by name and closed over the row's
 * view model type. Popup reaches the combo box's private popup by reflection, and ComboTexts reads
 * the selected text followed by the open list's rows. The asset settings tests reuse both helpers.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Xunit;

namespace Mobile.Tests.Screens.History
{
    public class AlertRowsTests
    {
        /// <summary>
        /// A list of alert rows in a resumed activity, each made by the named holder of the app.
        /// </summary>
        private static DecoratedRecyclerView ShowRows(string holder, Type viewModelType, params object[] rows)
        {
            // The screens' host sets up the binding and the list services.
            ScreenHost.UseAppContainers();
            var activity = new Activity();
            var host = new Instrumentation();
            host.CallActivityOnCreate(activity, null);
            var list = new DecoratedRecyclerView(activity, null);
            // The name ends in `1 because the holder is a generic type with one type parameter,
            // and MakeGenericType closes it over the view model type. A name that matches no type
            // makes GetType return null, and this line then throws.
            var holderType = typeof(DecoratedRecyclerView).Assembly.GetType("Mobile.Droid.miriNex.Views.Settings.Alerts." + holder + "`1").MakeGenericType(viewModelType);
            list.SetItemTemplateSelector(new MvxDefaultTemplateSelector(Resource.Layout.settings_alert_item));
            // Each holder is built through its constructor that takes the item view and the
            // context.
            list.SetViewHolderCreator((itemView, context) => (MvxRecyclerViewHolder)Activator.CreateInstance(holderType, itemView, context));
            list.ItemsSource = rows;
            activity.SetContentView(list);
            host.CallActivityOnStart(activity);
            host.CallActivityOnResume(activity);
            return list;
        }

        [Fact]
        public void SwitchesFollowTheAlertAndToggleIt()
        {
            var alert = new EmailAlertViewModel("Position closed", true, false, false);
            var row = ShowRows("PushAndEmailAlertItemViewHolder", typeof(EmailAlertViewModel), alert).GetChildAt(0);
            var push = row.FindViewById<SwitchCompat>(Resource.Id.pushNotificationsEnabledSwitch);
            var email = row.FindViewById<SwitchCompat>(Resource.Id.emailNotificationsEnabledSwitch);
            // Push is shown and on, while email is off and not enabled, as the flags the alert was
            // made with set them.
            Assert.Equal((ViewStates.Visible, true, false, false), (push.Visibility, push.Checked, email.Checked, email.Enabled));

            // A tap on the switch writes back to the alert.
            push.PerformClick();
            Assert.False(alert.IsPushNotificationsEnabled);
            // Turning the whole alert off disables the push switch.
            alert.IsEnabled = false;
            Assert.False(push.Enabled);
        }

        /// <summary>
        /// Reads the private field named ListPopupWindow; if no such field exists, GetField returns
        /// null and the call throws.
        /// </summary>
        internal static ListPopupWindow Popup(ComboBox combo) =>
            (ListPopupWindow)typeof(ComboBox).GetField("ListPopupWindow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(combo);

        /// <summary>
        /// The texts of a combo box: the selected item, then the rows of its open list.
        /// </summary>
        internal static string[] ComboTexts(ComboBox combo)
        {
            var popup = Popup(combo);
            var selected = (TextView)combo.FindViewById<FrameLayout>(Resource.Id.selected_item_container).GetChildAt(0);
            // When the popup is closed only the selected text comes back, so index 0 is always the
            // selected item.
            var rows = popup.IsShowing ? Enumerable.Range(0, popup.ListView.ChildCount).Select(i => ((TextView)popup.ListView.GetChildAt(i)).Text) : Enumerable.Empty<string>();
            return rows.Prepend(selected.Text).ToArray();
        }

        [Fact]
        public void MarginCallRowPicksALevelFromItsComboBox()
        {
            // Levels 50, 80 and 100; only 50 has a label, which its list row shows in brackets.
            var levels = new[] { new MarginLevel(50, "Stop out"), new MarginLevel(80, null), new MarginLevel(100, null) };
            var alert = new MarginCallEmailAlertViewModel("Margin call", true, true, true, levels, levels[1]);
            var combo = ShowRows("MarginCallAlertItemViewHolder", typeof(MarginCallEmailAlertViewModel), alert).GetChildAt(0)
                .FindViewById<ComboBox>(Resource.Id.emailNotificationsDefaultMarginLevelsComboboxView);
            // The preset level 80 shows as 80% before any tap.
            Assert.Equal((ViewStates.Visible, "80%"), (combo.Visibility, ComboTexts(combo)[0]));

            combo.PerformClick();
            // The open list shows every level after the selected text: 50% (Stop out), 80% and
            // 100%.
            Assert.Equal(new[] { "80%", "50% (Stop out)", "80%", "100%" }, ComboTexts(combo));
            Popup(combo).ListView.GetChildAt(0).PerformClick();
            // Once selected, the level's text drops the label that its list row shows.
            Assert.Equal((levels[0], "50%"), (alert.SelectedMarginLevel, ComboTexts(combo)[0]));

            alert.IsEnabled = false;
            Assert.False(combo.Enabled);

            // With no level chosen yet, a tap still opens the list.
            var unset = ShowRows("MarginCallAlertItemViewHolder", typeof(MarginCallEmailAlertViewModel), new MarginCallEmailAlertViewModel("Margin call", true, true, true, levels, null))
                .GetChildAt(0).FindViewById<ComboBox>(Resource.Id.emailNotificationsDefaultMarginLevelsComboboxView);
            unset.PerformClick();
            Assert.True(Popup(unset).IsShowing);
        }
    }
}
