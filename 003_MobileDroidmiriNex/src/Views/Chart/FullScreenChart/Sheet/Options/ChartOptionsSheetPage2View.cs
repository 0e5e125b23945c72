/*
 * Builds the second page of the chart options sheet. Each of the seven item views found in the
 * inflated layout gets one option view model from the page view model as data context, and the
 * fragment's root background follows the sheet panel colour. Unlike page one, two rows use their
 * own item view types, which carry their own bindings.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options;

public sealed class ChartOptionsSheetPage2View : TabFragment<IChartOptionsSheetPage2ViewModel>
{
	protected override int LayoutId => Resource.Layout.ChartOptionsSheetPage2View;

	public override InflatePriority InflatePriority => InflatePriority.After;

	protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IChartOptionsSheetPage2ViewModel>,
		IChartOptionsSheetPage2ViewModel> bindingSet)
	{
		base.CreateBindings(view, bindingSet);

		bindingSet.BindDataContext(GridOption, vm => vm.GridOption);
		bindingSet.BindDataContext(MagnetOption, vm => vm.MagnetOption);
		bindingSet.BindDataContext(VibrationOption, vm => vm.VibrationOption);
		bindingSet.BindDataContext(TooltipOption, vm => vm.TooltipOption);
		// The view properties ending in Item map to view-model properties ending in Option, so
		// keep both sides in step when renaming.
		bindingSet.BindDataContext(ManualDrawingItem, vm => vm.ManualDrawingOption);
		bindingSet.BindDataContext(IndicatorTitlesItem, vm => vm.IndicatorTitlesOption);
		bindingSet.BindDataContext(DarkThemeItem, vm => vm.DarkThemeOption);

		bindingSet.BindBackgroundToPclColor(view, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
	}

	private ChartOptionsSheetItemView GridOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.gridOptionView);

	/// <summary>
	/// The magnet row uses its own item view type instead of the plain option row.
	/// </summary>
	private ChartMagnetOptionSheetItemView MagnetOption => FindViewById<ChartMagnetOptionSheetItemView>(Resource.Id.magnetOptionView);

	private ChartOptionsSheetItemView VibrationOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.vibrationOptionView);

	/// <summary>
	/// The tooltip row is a ChartOptionsSheetTooltipItemView whose bindings expect a tutorial view
	/// model, so the context that TooltipOption supplies must satisfy that interface.
	/// </summary>
	private ChartOptionsSheetTooltipItemView TooltipOption => FindViewById<ChartOptionsSheetTooltipItemView>(Resource.Id.tooltipItemView);

	private ChartOptionsSheetItemView ManualDrawingItem => FindViewById<ChartOptionsSheetItemView>(Resource.Id.manualDrawingOptionView);

	private ChartOptionsSheetItemView IndicatorTitlesItem => FindViewById<ChartOptionsSheetItemView>(Resource.Id.indicatorTitlesOptionView);

	private ChartOptionsSheetItemView DarkThemeItem => FindViewById<ChartOptionsSheetItemView>(Resource.Id.darkThemeOptionView);
}
