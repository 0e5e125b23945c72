/*
 * Shows one row in a list of favourite chart periods, using the BasicTextSelectableView layout.
 * The row's single text view shows the item's Title and runs ClickCommand when clicked. Its text
 * colour is computed from both the chart colour configuration and IsSelected.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using BindingSet = Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.FavoriteChartFramePeriodView, Mobile.ViewModels.Chart.FullScreenChart.Sheet.IFavoriteChartFramePeriodViewModel>;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet {
	public sealed class FavoriteChartFramePeriodView : BaseListItemView<FavoriteChartFramePeriodView, IFavoriteChartFramePeriodViewModel> {
		public FavoriteChartFramePeriodView(IMvxLayoutInflaterHolder mvxLayoutInflaterHolder, object dataContext, ViewGroup parent)
		: base(mvxLayoutInflaterHolder, dataContext, parent, Resource.Layout.BasicTextSelectableView) {
		}

		/// <summary>
		/// Looked up inside Content, the inflated row layout, not in this view itself.
		/// </summary>
		TextView TextView => Content.FindViewById<TextView>(Resource.Id.basic_text_selectable_view_text);

		protected override void CreateBindings(BindingSet bindingSet) {
			base.CreateBindings(bindingSet);

			bindingSet.BindText(TextView, vm => vm.Title);
			bindingSet.BindClickAndEnability(TextView, vm => vm.ClickCommand);

			// The combiner gets both the colour configuration and IsSelected, so the text colour
			// is worked out again when either one changes. OneWay means the colour only flows from
			// the view model to the view.
			bindingSet.Bind(TextView)
					  .ForTargetBindingFactory(v => new TextViewTextColorBinding(v))
					  .Mode(Core.Binding.Bindings.BindingMode.OneWay)

					  .ByCombining(
						  SelectedChartElementColorCombiner.Instance,
						  vm => vm.MainThreadChartColorsViewModel.Configuration,
						  vm => vm.IsSelected
					  );
		}
	}
}
