/*
 * Shows a pending order's entry price as a numeric input under a localized title, with a
 * trigger-side text below it. The control is registered under a Java name so layouts can declare
 * it. CreateBindings ties the input to the view model's Price, validated and formatted according
 * to Digits, and fills the trigger-side text from TriggerSide. ShowTriggerSide only switches that
 * text's visibility; the binding keeps its content up to date either way.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.EntryPrice;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls
{
    /// <summary>
    /// The entry price of a pending order, with its error under it; a stop order also tells which
    /// market price triggers it.
    /// </summary>
    [Register("mirinex.EntryPriceControl")]
    public sealed class EntryPriceControl : BindableView<EntryPriceControl, EntryPriceViewModel>
    {
        public EntryPriceControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.control_entry_price;

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.entryPriceTitle);

        private NumericControl PriceControl => FindViewById<NumericControl>(Resource.Id.entryPriceValue);

        private TextView TriggerSideTextView => FindViewById<TextView>(Resource.Id.entryPriceTriggerSide);

        /// <summary>
        /// Shows the side of the market whose price triggers the order.
        /// </summary>
        public bool ShowTriggerSide
        {
            // Reads true only for Visible; both Invisible and Gone read as false.
            get => TriggerSideTextView.Visibility == Android.Views.ViewStates.Visible;
            set => TriggerSideTextView.Visibility = value.ToViewState();
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<EntryPriceControl, EntryPriceViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Digits is bound together with Price, so the input's formatting follows the precision
            // whenever it changes.
            bindingSet.BindNumericWithValidationAndFormat(PriceControl, vm => vm.Price, vm => vm.Digits)
                .BindText(TriggerSideTextView, vm => vm.TriggerSide);
        }

        protected override void Localize()
        {
            base.Localize();
            // The title is not bound, so it is set once here.
            TitleTextView.Text = MobileStrings.EntryPrice;
        }
    }
}
