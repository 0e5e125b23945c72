/*
 * Shows the levels sheet for a drawing: a bound constraint view with one recycler list of the view
 * model's Parameters. OnLayoutReady gives the list the drawing item template selector, which picks
 * the item view for each parameter. CreateBindings then binds the sheet background to the chart
 * color configuration and the list items to Parameters.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Binding;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
	[Register("mirinex.FullScreenChartDrawingLevelsSheetView")]
	public sealed class FullScreenChartDrawingLevelsSheetView : BindableConstraintView<FullScreenChartDrawingLevelsSheetView, IDrawingLevelsSheetViewModel>
	{
		public int DoNotMoveRegion;

		/// <summary>
		/// Passes a null attribute set, so the view can be built in code as well as from layout
		/// XML.
		/// </summary>
		public FullScreenChartDrawingLevelsSheetView(Context context) : base(context, null)
		{
		}
		
		public FullScreenChartDrawingLevelsSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		public override InflatePriority InflatePriority => InflatePriority.Tertiary;

		protected override int LayoutId => Resource.Layout.layout_drawing_levels_sheet;

		

		protected override void OnLayoutReady()
		{
			base.OnLayoutReady();
			DecoratedRecyclerView.SetItemTemplateSelector(new DrawingItemTemplateSelector());
		}


		protected override void CreateBindings(MvxFluentBindingDescriptionSet<FullScreenChartDrawingLevelsSheetView, IDrawingLevelsSheetViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			
			bindingSet
				.BindBackgroundToPclColor(
					this,
					vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
			
			bindingSet.BindItemsSource(DecoratedRecyclerView, vm => vm.Parameters);
		}

		#region Non Public Members

		/// <summary>
		/// FindViewById runs on each access, so this returns the list only after the layout is
		/// inflated.
		/// </summary>
		private DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.decorated_recycler);

		#endregion
	}
}
