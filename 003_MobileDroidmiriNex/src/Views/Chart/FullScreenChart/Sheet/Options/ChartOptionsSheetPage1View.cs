/*
 * Shows the first page of the chart options sheet as a tab fragment. When bindings are created,
 * each of the eight option item views in the inflated layout gets the matching option view model,
 * and the root view's background follows the sheet panel colour. The item views handle their own
 * display and taps, so this fragment only wires them up.
 */
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options;

public sealed class ChartOptionsSheetPage1View : TabFragment<IChartOptionsSheetPage1ViewModel>
{
	protected override int LayoutId => Resource.Layout.ChartOptionsSheetPage1View;

	public override InflatePriority InflatePriority => InflatePriority.After;

	protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IChartOptionsSheetPage1ViewModel>,
		IChartOptionsSheetPage1ViewModel> bindingSet)
	{
		// Base bindings are added to the same set first, so the calls below extend them rather
		// than replace them.
		base.CreateBindings(view, bindingSet);

		// Each call gives one item view its own option view model as data context. The item's
		// internal bindings then resolve against that option, not against the page view model.
		bindingSet.BindDataContext(AskOption, vm => vm.AskOption);
		bindingSet.BindDataContext(BidOption, vm => vm.BidOption);
		bindingSet.BindDataContext(PositionsOption, vm => vm.PositionsOption);
		bindingSet.BindDataContext(OrdersOption, vm => vm.OrdersOption);
		bindingSet.BindDataContext(PeriodSeparatorsOption, vm => vm.PeriodSeparatorsOption);
		bindingSet.BindDataContext(TickVolumeOption, vm => vm.TickVolumeOption);
		bindingSet.BindDataContext(TargetsOption, vm => vm.TargetsOption);
		bindingSet.BindDataContext(PriceAlertsOption, vm => vm.PriceAlertsOption);

		// The background is bound on the whole fragment view, not on an item, so it follows the
		// sheet panel colour as the configuration changes.
		bindingSet.BindBackgroundToPclColor(view, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
	}

	/// <summary>
	/// These properties call FindViewById on every access instead of caching the view, so they only
	/// resolve once the layout has been inflated.
	/// </summary>
	private ChartOptionsSheetItemView AskOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.askOption);

	private ChartOptionsSheetItemView BidOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.bidOption);

	private ChartOptionsSheetItemView OrdersOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.ordersOption);

	private ChartOptionsSheetItemView PositionsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.positionsOption);

	private ChartOptionsSheetItemView PriceAlertsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.priceAlertsOption);

	private ChartOptionsSheetItemView TargetsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.targetsOption);

	private ChartOptionsSheetItemView TickVolumeOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.tickVolumeOption);

	private ChartOptionsSheetItemView PeriodSeparatorsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.periodSeparatorsOption);
}
