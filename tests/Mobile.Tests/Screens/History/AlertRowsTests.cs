using System;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Views;
using AndroidX.AppCompat.Widget;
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
            RuntimeHelpers.RunClassConstructor(typeof(ScreenHost).TypeHandle);
            var activity = new Activity();
            var host = new Instrumentation();
            host.CallActivityOnCreate(activity, null);
            var list = new DecoratedRecyclerView(activity, null);
            var holderType = typeof(DecoratedRecyclerView).Assembly.GetType("Mobile.Droid.miriNex.Views.Settings.Alerts." + holder + "`1").MakeGenericType(viewModelType);
            list.SetItemTemplateSelector(new MvxDefaultTemplateSelector(Resource.Layout.settings_alert_item));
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
            Assert.Equal((ViewStates.Visible, true, false, false), (push.Visibility, push.Checked, email.Checked, email.Enabled));

            push.PerformClick();
            Assert.False(alert.IsPushNotificationsEnabled);
            alert.IsEnabled = false;
            Assert.False(push.Enabled);
        }
    }
}
