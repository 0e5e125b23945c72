/*
 * Shows the price/time levels sheet: a horizontal strip of the view model's Parameters above a
 * list of the contained parameters of whichever one is selected, with a separator between them.
 * OnLayoutReady installs the view factory for the strip. CreateBindings sets the list's template
 * selector, then binds the strip items, the list items, the list visibility and the background and
 * divider colors to the view model.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Binding;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
	[Register("mirinex.FullScreenChartPriceTimeLevelsSheetView")]
	public sealed class FullScreenChartPriceTimeLevelsSheetView : BindableConstraintView<FullScreenChartPriceTimeLevelsSheetView, IPriceTimeLevelsSheetViewModel>
	{
		public FullScreenChartPriceTimeLevelsSheetView(Context context) : base(context, null)
		{
		}

		public FullScreenChartPriceTimeLevelsSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		public override InflatePriority InflatePriority => InflatePriority.Tertiary;

		protected override int LayoutId => Resource.Layout.layout_price_time_levels_sheet;

		protected override void OnLayoutReady()
		{
			base.OnLayoutReady();
			// HorizontalItemsControl is found in the inflated layout, so the factory is attached
			// once the layout is ready.
			HorizontalItemsControl.SetViewFactory(ViewFactory);
		}

		private static View ViewFactory(object viewModel, Context context)
		{
			// Only text parameter view models get a view here; any other item in Parameters
			// throws, so every entry the view model puts in that collection must implement
			// IDrawingParametersSheetTextParameterViewModel.
			switch (viewModel)
			{
				case IDrawingParametersSheetTextParameterViewModel textParameterViewModel:
					return new DrawingParametersSheetTextParameterView(context) { DataContext = textParameterViewModel};

				default:
					throw new InvalidOperationException();
			}
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<FullScreenChartPriceTimeLevelsSheetView, IPriceTimeLevelsSheetViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet
				.BindBackgroundToPclColor(
					this,
					vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
			
			
			// The template selector is set before the items binding that follows, so the list
			// already has a way to pick item views when its items are bound.
			SelectedParameterDecoratedRecyclerView
				.SetItemTemplateSelector(new DrawingItemTemplateSelector());

			// The list's items come from SelectedParameter.ContainedParameters, so while
			// SelectedParameter is null there is nothing to show and the list is hidden.
			bindingSet
				.BindProperty(HorizontalItemsControl, v => v.ItemsSource, vm => vm.Parameters)
				.BindItemsSource(SelectedParameterDecoratedRecyclerView, vm => vm.SelectedParameter.ContainedParameters)
				.BindVisibility(SelectedParameterDecoratedRecyclerView, vm => vm.SelectedParameter, parameter => parameter != null);

			bindingSet.BindBackgroundToPclColor(Separator, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);
		}

		#region Non Public Members

		private HorizontalItemsControl HorizontalItemsControl => FindViewById<HorizontalItemsControl>(Resource.Id.drawing_details_price_time_items_list);
		private DecoratedRecyclerView SelectedParameterDecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.drawing_details_price_time_selected_parameter_parameter_list);
		private View Separator => FindViewById<View>(Resource.Id.drawing_details_price_time_separator);
		
		#endregion
	}
}
