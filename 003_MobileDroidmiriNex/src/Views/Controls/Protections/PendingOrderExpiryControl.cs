/*
 * Binds a pending order's optional expiry to its view model. A check box toggles whether expiry is
 * on, and the same flag shows or hides the group that holds the date and time editors. Each editor
 * is bound two-way to its value and also shown as formatted text with validation, while a text
 * view shows the duration. Localize sets the check box label and the dialog titles and hints of
 * both editors.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Converters;
using Debug = System.Diagnostics.Debug;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    [Register("mirinex.PendingOrderExpiryControl")]
    public sealed class PendingOrderExpiryControl : BindableView<PendingOrderExpiryControl, IPendingOrderExpiryViewModel>
    {
        public PendingOrderExpiryControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.High;

        protected override int LayoutId => Resource.Layout.pendingorderexpirycontrol;

        /// <summary>
        /// Each of these accessors calls FindViewById on every read instead of caching the view, so
        /// they resolve only once the layout is inflated.
        /// </summary>
        private TextView DurationTextView => FindViewById<TextView>(Resource.Id.ExpiryDurationTextView);

        private DateEditText DateEditText => FindViewById<DateEditText>(Resource.Id.DatePicker);

        private TimeEditText TimeEditText => FindViewById<TimeEditText>(Resource.Id.TimePicker);

        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.ExpiryCheckBox);

        private Group HiddenGroup => FindViewById<Group>(Resource.Id.HiddenLayout);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PendingOrderExpiryControl, IPendingOrderExpiryViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // IsEnabled feeds both the check box and the visibility of the hidden group, so
            // clearing the box hides the date and time fields.
            bindingSet.BindChecked(CheckBox, vm => vm.IsEnabled)
                .BindVisibility(HiddenGroup, vm => vm.IsEnabled)
                .BindProperty(DateEditText, c => c.Date, vm => vm.Date)
                .BindTextWithValidation(DateEditText, vm => vm.Date, StringFormatConverter.Instance, "{0:dd/MM/yyyy}")
                .BindProperty(TimeEditText, c => c.Time, vm => vm.Time)
                .BindTextWithValidation(TimeEditText, vm => vm.Time, StringFormatConverter.Instance, @"{0:hh\:mm}")
                .BindText(DurationTextView, vm => vm.Duration.Value, StringFormatConverter.Instance, MobileStrings.Duration_0);
        }

        protected override void Localize()
        {
            base.Localize();

            CheckBox.Text = MobileStrings.Expiry;
            DateEditText.DialogTitle = MobileStrings.ExpiryDate;
            DateEditText.Hint = MobileStrings.Date;
            TimeEditText.DialogTitle = MobileStrings.ExpiryTime;
            TimeEditText.Hint = MobileStrings.Time;
        }
    }
}
