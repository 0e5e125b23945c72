/*
 * Binds one row of the email statement settings list: a title and a single email switch. The
 * switch's checked state follows IsEmailNotificationsEnabled. The view model's IsEnabled decides
 * whether the user can flip it.
 */
#nullable enable
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.Droid.miriNex.Views;

using Core.Binding.BindingContext;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
    /// <summary>
    /// Generic so that subclasses of EmailStatementSettingViewModel can reuse this row binding.
    /// </summary>
    internal class EmailAlertItemViewHolder<TViewModel> : BaseRecyclerViewHolder<TViewModel>
        where TViewModel : EmailStatementSettingViewModel
    {
        public EmailAlertItemViewHolder(View? view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<TViewModel>, TViewModel> bindingSet)
        {
            // Base bindings are created first, then the row's own bindings are chained onto the
            // same set.
            base.CreateBindings(view, bindingSet);

            // The switch's Enabled is written from IsEnabled by a one-way lambda, so the view
            // never writes that value back to the view model.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                .BindChecked(EmailEnabledSwitch, vm => vm.IsEmailNotificationsEnabled)
                .BindOneWay(EmailEnabledSwitch, (switchView, isEnabled) => switchView.Enabled = isEnabled, vm => vm.IsEnabled);
        }

        /// <summary>
        /// Both view properties call FindViewById on each access.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);

        private SwitchCompat EmailEnabledSwitch => FindViewById<SwitchCompat>(Resource.Id.emailNotificationsEnabledSwitch);
    }
}
