/*
 * Binds one alert row that has a title, a push notification switch and an email notification
 * switch. Each switch's checked state and enabled state follow separate view model properties. The
 * push switch is made visible here; the email switch and title are only bound.
 * MarginCallAlertItemViewHolder builds on these bindings by calling this method first.
 */
#nullable enable
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.Droid.miriNex.Views;

using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
    /// <summary>
    /// Constrained to EmailAlertViewModel, which supplies the push and email flags that are bound
    /// below.
    /// </summary>
    internal class PushAndEmailAlertItemViewHolder<TViewModel> : BaseRecyclerViewHolder<TViewModel>
        where TViewModel : EmailAlertViewModel
    {
        public PushAndEmailAlertItemViewHolder(View? view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<TViewModel>, TViewModel> bindingSet)
        {
            // The base bindings are set up first, then this row's bindings are added.
            base.CreateBindings(view, bindingSet);

            // Only the push switch lookup goes through NotNull; the title and email switch lookups
            // are passed on as they are.
            var pushNotificationsEnabledSwitch = view.FindViewById<SwitchCompat>(Resource.Id.pushNotificationsEnabledSwitch)
                .NotNull();

            // This holder sets the push switch visible, while EmailAlertItemViewHolder never
            // touches it.
            pushNotificationsEnabledSwitch.Visibility = ViewStates.Visible;

            // The views are found once through the view passed in and held in locals, not looked
            // up on each access as in the other holders.
            var titleTextView = view.FindViewById<TextView>(Resource.Id.titleTextView);
            var emailNotificationsEnabledSwitch = view.FindViewById<SwitchCompat>(Resource.Id.emailNotificationsEnabledSwitch);

            // The two switches are enabled by different flags. The email switch follows
            // IsEmailNotificationsEnabledChangeable and the push switch follows IsEnabled, so
            // email can be locked while push stays editable. Both enabled states are written one
            // way from the view model.
            bindingSet.BindText(titleTextView, vm => vm.Title)
                .BindChecked(emailNotificationsEnabledSwitch, vm => vm.IsEmailNotificationsEnabled)
                .BindOneWay(emailNotificationsEnabledSwitch, (switchView, isEnabled) => switchView.Enabled = isEnabled, vm => vm.IsEmailNotificationsEnabledChangeable)
                .BindOneWay(pushNotificationsEnabledSwitch, (switchView, isEnabled) => switchView.Enabled = isEnabled, vm => vm.IsEnabled)
                .BindChecked(pushNotificationsEnabledSwitch, vm => vm.IsPushNotificationsEnabled);
        }
    }
}
