/*
 * Hosts the coordinates sheet for a chart drawing: a horizontal strip of parameter rows and a
 * recycler list of the parameters contained in the selected one. Once the layout is ready, the
 * strip gets a factory that picks a row view by view-model type. Bindings feed the strip from
 * Parameters and the list from SelectedParameter.ContainedParameters, and they hide the list when
 * nothing is selected. Background and separator colors come from the chart color configuration.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
	[Register ("mirinex.FullScreenChartDrawingCoordinatesSheetView")]
	public sealed class FullScreenChartDrawingCoordinatesSheetView : BindableConstraintView<FullScreenChartDrawingCoordinatesSheetView, IDrawingCoordinatesSheetViewModel>
	{
		public FullScreenChartDrawingCoordinatesSheetView (Context context, IAttributeSet? attributeSet = null) : base (context, attributeSet)
		{
		}

		private HorizontalItemsControl HorizontalItemsControl => FindViewById<HorizontalItemsControl> (Resource.Id.HorizontalItemsControl)!;

		private DecoratedRecyclerView SelectedParameterDecoratedRecyclerView => FindViewById<DecoratedRecyclerView> (Resource.Id.SelectedParameterDecoratedRecyclerView)!;

		private View Separator => FindViewById<View> (Resource.Id.Separator)!;

		public override InflatePriority InflatePriority => InflatePriority.Low;

		protected override int LayoutId => Resource.Layout.FullScreenChartDrawingCoordinatesSheetView;

		protected override void OnLayoutReady ()
		{
			base.OnLayoutReady ();

			// The factory is attached here because the control is found in the inflated layout,
			// which exists only once the layout is ready.
			HorizontalItemsControl.SetViewFactory (ViewFactory);
		}

		/// <summary>
		/// A switch takes its first matching arm, so the color and text-size cases must stay ahead
		/// of the general parameter case if their view models also implement that interface. Any
		/// other view model throws InvalidOperationException.
		/// </summary>
		private static View ViewFactory (object viewModel, Context context)
		{
			return viewModel switch
				{
					IDrawingParametersSheetColorParameterViewModel colorParameterViewModel => new DrawingParametersSheetColorParameterView (context)
					{
						DataContext = colorParameterViewModel
					},

					IDrawingParametersSheetTextSizeParameterViewModel textSizeParameterViewModel => new DrawingParametersSheetTextSizeParameterView (context)
					{
						DataContext = textSizeParameterViewModel
					},

					IDrawingParametersSheetParameterViewModel parameterViewModel => new DrawingParametersSheetParameterView (context)
					{
						DataContext = parameterViewModel
					},

					_ => throw new InvalidOperationException ()
				};
		}

		protected override void CreateBindings (MvxFluentBindingDescriptionSet<FullScreenChartDrawingCoordinatesSheetView, IDrawingCoordinatesSheetViewModel> bindingSet)
		{
			base.CreateBindings (bindingSet);

			bindingSet.BindBackgroundToPclColor (this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);

			// The template selector is set before the items source is bound below, so the list can
			// choose an item view for the first items it receives.
			SelectedParameterDecoratedRecyclerView.SetItemTemplateSelector (new DrawingItemTemplateSelector ());

			// Visibility comes from SelectedParameter itself, so the list is hidden while it is
			// null.
			bindingSet
				.BindProperty (HorizontalItemsControl, v => v.ItemsSource, vm => vm.Parameters)
				.BindItemsSource (SelectedParameterDecoratedRecyclerView, vm => vm.SelectedParameter.ContainedParameters)
				.BindVisibility (SelectedParameterDecoratedRecyclerView, vm => vm.SelectedParameter, parameter => parameter is not null);

			bindingSet.BindBackgroundToPclColor (Separator, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);
		}
	}
}
