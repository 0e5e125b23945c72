/*
 * Extends the push-and-email alert row with a combo box for choosing a margin level. The base
 * class binds the title and both switches. This class then sets up how the combo box shows its
 * items, makes it visible, and binds its items, selection and enabled state.
 */
using Android.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.ViewModels.Settings.Alerts;

using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
    /// <summary>
    /// Inherits the push and email switch bindings, which need an EmailAlertViewModel; the
    /// TViewModel constraint narrows that to MarginCallEmailAlertViewModel.
    /// </summary>
    internal class MarginCallAlertItemViewHolder<TViewModel> : PushAndEmailAlertItemViewHolder<TViewModel>
        where TViewModel : MarginCallEmailAlertViewModel
    {
        public MarginCallAlertItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<TViewModel>, TViewModel> bindingSet)
        {
            // Must run first so the switches are bound before the combo box is added to the same
            // binding set.
            base.CreateBindings(view, bindingSet);

            // The adapter gets two margin-level converters, one with a hint and one without;
            // SetPlainTextItemView decides which one is used where.
            DefaultMarginLevelsComboBox.Adapter.SetPlainTextItemView(MarginLevelToStringWithHintConverter.Instance,
                MarginLevelToStringConverter.Instance);

            // Among the holders shown, only this one makes the combo box visible.
            DefaultMarginLevelsComboBox.Visibility = ViewStates.Visible;

            // DefaultMarginLevels fills the list and SelectedMarginLevel tracks the chosen item;
            // the combo box is enabled by the same IsEnabled that enables the push switch in the
            // base class.
            bindingSet.BindComboBox(DefaultMarginLevelsComboBox, vm => vm.DefaultMarginLevels, vm => vm.SelectedMarginLevel)
                .BindEnability(DefaultMarginLevelsComboBox, vm => vm.IsEnabled);
        }

        private ComboBox DefaultMarginLevelsComboBox => FindViewById<ComboBox>(Resource.Id.emailNotificationsDefaultMarginLevelsComboboxView);
    }
}
