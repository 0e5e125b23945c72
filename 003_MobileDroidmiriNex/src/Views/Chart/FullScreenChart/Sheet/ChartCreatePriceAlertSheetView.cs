/*
 * Shows a chart sheet where the user creates a price alert on the bid or ask side at a displayed
 * price. The base class inflates the layout given by LayoutId, then calls CreateBindings and
 * Localize. CreateBindings ties colors from the chart color configuration, the detail and button
 * texts, the price, the two create commands and the keep-line checkbox to the view model. Localize
 * fills the two labels whose text comes from localized strings, not from the view model. Child
 * views are looked up by resource id each time one of the private properties is read.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
    [Register("mirinex.ChartCreatePriceAlertSheetView")]
    public class ChartCreatePriceAlertSheetView : BindableConstraintView<ChartCreatePriceAlertSheetView, IChartCreatePriceAlertSheetViewModel>
    {
        /// <summary>
        /// Used when the view is built in code; it passes no XML attributes to the base class.
        /// </summary>
        public ChartCreatePriceAlertSheetView(Context context)
            : base(context, null)
        {
        }

        public ChartCreatePriceAlertSheetView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Medium;

        /// <summary>
        /// The layout must contain every id looked up by the properties below, or the bindings get
        /// a null view.
        /// </summary>
        protected override int LayoutId => Resource.Layout.chart_new_price_alert_view;

        protected override void CreateBindings(Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<ChartCreatePriceAlertSheetView, IChartCreatePriceAlertSheetViewModel> bindingSet)
        {
            // Runs the base class bindings before adding this view's own.
            base.CreateBindings(bindingSet);

            // All colors are read through MainThreadChartColorsViewModel, so a change in the chart
            // color configuration recolors the labels, the checkbox text, the panel background and
            // the divider.
            bindingSet
              .BindTextColorToPclColor(PriceTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground)
              .BindTextColorToPclColor(TitleTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground)
              .BindTextColorToPclColor(BidDetailsTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent)
              .BindTextColorToPclColor(AskDetailsTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent)
              .BindTextColorToPclColor(LeaveHorizontalLineCheckBox, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground)

              .BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground)
              .BindBackgroundToPclColor(DividerView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);

            // ButtonTintList is only available from API level 21, so older devices keep the
            // default checkbox tint. On newer ones the combiner builds the tint from two colors:
            // the active hint color and the half-transparent label color.
            if ((int)Build.VERSION.SdkInt >= 21)
                bindingSet.BindOneWayCombining(LeaveHorizontalLineCheckBox,
                    (v, value) => v.ButtonTintList = value,
                    ChartCheckBoxButtonColorStateListCombiner.Instance,
                    vm => vm.MainThreadChartColorsViewModel.Configuration.ActiveHintTextColor,
                    vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent);

            // The price is a decimal in the view model and goes through DecimalToStringConverter
            // before it is shown. Each create button shows its title from the view model and runs
            // its own command.
            bindingSet
              .BindText(AskDetailsTextView, vm => vm.AskPriceAlertDetails)
              .BindText(BidDetailsTextView, vm => vm.BidPriceAlertDetails)
              .BindText(CreateBidPriceAlertButton, vm => vm.BidPriceAlertTitle)
              .BindText(CreateAskPriceAlertButton, vm => vm.AskPriceAlertTitle)
              .BindText(PriceTextView, vm => vm.Price, converter: DecimalToStringConverter.Instance)

              .BindClick(CreateAskPriceAlertButton, vm => vm.CreateAskPriceAlertCommand)
              .BindClick(CreateBidPriceAlertButton, vm => vm.CreateBidPriceAlertCommand)

              .BindChecked(LeaveHorizontalLineCheckBox, vm => vm.LeaveHorizontalLine);
        }

        protected override void Localize()
        {
            base.Localize();

            // These labels are set once from localized strings and are not bound, so they do not
            // follow view model changes.
            TitleTextView.Text = MobileStrings.NotifyMeWhen;
            LeaveHorizontalLineCheckBox.Text = MobileStrings.LeaveTheHorizontalLine;
        }

        /// <summary>
        /// Each property runs FindViewById on every read and keeps no cached reference.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.textView_title);

        private TextView BidDetailsTextView => FindViewById<TextView>(Resource.Id.textView_bid_details);

        private TextView AskDetailsTextView => FindViewById<TextView>(Resource.Id.textView_ask_details);

        /// <summary>
        /// The id names an edit text, but the view is only used through TextView members.
        /// </summary>
        private TextView PriceTextView => FindViewById<TextView>(Resource.Id.editText_price);

        private Button CreateBidPriceAlertButton => FindViewById<Button>(Resource.Id.button_create_bid_price_alert);

        private Button CreateAskPriceAlertButton => FindViewById<Button>(Resource.Id.button_create_ask_price_alert);

        private CheckBox LeaveHorizontalLineCheckBox => FindViewById<CheckBox>(Resource.Id.checkBox_leave_horizontal_line);

        private View DividerView => FindViewById<View>(Resource.Id.divider);
    }
}
