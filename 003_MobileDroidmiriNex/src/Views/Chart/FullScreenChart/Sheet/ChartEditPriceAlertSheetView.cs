/*
 * Shows a sheet for editing a chart price alert's entry price, inflating the
 * ChartEditPriceAlertSheet layout with high inflate priority. All bindings go to a single numeric
 * control, plus the sheet background. The control's value is bound two-way to the view model's
 * Price, and its step size and decimal limit follow the view model. Its text and hint colours come
 * from the chart colour configuration, and Localize sets its hint text.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.PriceAlerts;
// The base takes the fluent binding set; BindingSet names it for this view.
using BindingSet = Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.ChartEditPriceAlertSheetView, Mobile.ViewModels.Chart.PriceAlerts.IChartEditPriceAlertSheetViewModel>;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet {
	[global::Android.Runtime.Register("mirinex.ChartEditPriceAlertSheetView")]
	public class ChartEditPriceAlertSheetView : BindableConstraintView<ChartEditPriceAlertSheetView, IChartEditPriceAlertSheetViewModel> {
		public ChartEditPriceAlertSheetView(Context context)
		: base(context, null) {
		}

		public ChartEditPriceAlertSheetView(Context context, IAttributeSet attributeSet)
		: base(context, attributeSet) {
		}

		public override InflatePriority InflatePriority => InflatePriority.High;

		protected override int LayoutId => Resource.Layout.ChartEditPriceAlertSheet;

		/// <summary>
		/// Looked up with FindViewById on every access, so it gives null until the layout holding
		/// this id has been inflated.
		/// </summary>
		IncrementableNumericControl EntryPriceControl => FindViewById<IncrementableNumericControl>(Resource.Id.chart_edit_price_alert_sheet_entry_price);

		protected override void CreateBindings(BindingSet bindingSet) {
			base.CreateBindings(bindingSet);

			// The configuration holds platform-neutral colours, so the converter turns them into
			// Android colours before they reach TextColor.
			bindingSet.BindProperty(EntryPriceControl, v => v.TextColor,
									vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground,
									Converters.PclColorToAndroidColorConverter.Instance);
			// TwoWay, so a value typed or stepped in the control is written back to Price, not
			// only shown from it.
			bindingSet.BindProperty(EntryPriceControl, v => v.Value, vm => vm.Price, Core.Binding.Bindings.BindingMode.TwoWay);
			// The increment buttons move the value by PriceStep, and the control rounds to
			// MaxDigitsAfterDot, both following the view model's current values.
			bindingSet.BindProperty(EntryPriceControl, v => v.StepSize, vm => vm.PriceStep);
			bindingSet.BindProperty(EntryPriceControl, v => v.MaxDigitsAfterDot, vm => vm.MaxDigitsAfterDot);

			bindingSet.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);

			// The first colour is used for the hint at rest and the second for the active hint.
			bindingSet.BindIncrementableNumericControlHintColors(EntryPriceControl, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground_HalfTransparent, vm => vm.MainThreadChartColorsViewModel.Configuration.ActiveHintTextColor, Converters.PclColorToAndroidColorConverter.Instance);
		}

		protected override void Localize() {
			base.Localize();

			EntryPriceControl.Hint = MobileStrings.EntryPrice;
		}
	}
}
