/*
 * Shows the chart's indicator sheet, with a list of recently used indicators, a search entry and
 * an edit button, using the ChartIndicatorSheet layout. CreateBindings gives the list its row
 * holder and then binds its items. One flag shows or hides the title, divider and list together.
 * Clicks on the search text or the search icon both run Search. Colours and the icon tint follow
 * the chart colour configuration and theme. Showing the sheet again scrolls the list back to its
 * first item.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Menu;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.IndicatorList.Menu;
using BindingSet = Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.ChartIndicatorSheetView, Mobile.ViewModels.Chart.IndicatorList.Menu.IChartIndicatorSheetViewModel>;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet {
	[global::Android.Runtime.Register("mirinex.ChartIndicatorSheetView")]
	public class ChartIndicatorSheetView : BindableConstraintView<ChartIndicatorSheetView, IChartIndicatorSheetViewModel> {
		public ChartIndicatorSheetView(Context context)
		: base(context, null) {
		}

		public ChartIndicatorSheetView(Context context, IAttributeSet attributeSet)
		: base(context, attributeSet) {
		}
		public override InflatePriority InflatePriority => InflatePriority.High;

		protected override int LayoutId => Resource.Layout.ChartIndicatorSheet;

		protected override void CreateBindings(BindingSet bindingSet) {
			base.CreateBindings(bindingSet);

			// The holder creator is set before the items source is bound, so rows built for the
			// bound items use ChartIndicatorSheetItemViewHolder.
			RecentlyUsedItemsView.SetViewHolderCreator((itemView, context) => new ChartIndicatorSheetItemViewHolder(itemView, context));

			bindingSet.BindItemsSource(RecentlyUsedItemsView, vm => vm.RecentlyUsedIndicators);

			// The title, divider and list share IsRecentlyUsedIndicatorsVisible, so the whole
			// recently used section appears or vanishes as one block.
			bindingSet.BindVisibility(RecentlyUsedItemsView, vm => vm.IsRecentlyUsedIndicatorsVisible);
			bindingSet.BindVisibility(DividerView, vm => vm.IsRecentlyUsedIndicatorsVisible);
			bindingSet.BindVisibility(TitleTextView, vm => vm.IsRecentlyUsedIndicatorsVisible);

			// The search text and the search icon are both bound to Search, so tapping either
			// starts the same search, and both follow its enabled state.
			bindingSet.BindClickAndEnability(SearchText, vm => vm.Search);


			bindingSet.BindClickAndEnability(SearchImage, vm => vm.Search);
			bindingSet.BindClickAndEnability(EditImageView, vm => vm.Edit);

			bindingSet.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelBackground);
			bindingSet.BindBackgroundToPclColor(DividerView, vm => vm.MainThreadChartColorsViewModel.Configuration.SheetPanelDivider);

			bindingSet.BindTextColorToPclColor(TitleTextView, vm => vm.MainThreadChartColorsViewModel.Configuration.MenuLabelForeground);
			bindingSet.BindTextColorToPclColor(SearchText, vm => vm.MainThreadChartColorsViewModel.Configuration.HintTextColor);

			// The converter maps the theme to an icon resource id, and the search icon's tint is
			// then taken from that resource.
			bindingSet.BindImageTintFromResourceId(SearchImage, vm => vm.MainThreadChartColorsViewModel.Theme, ThemeToChartSelectableIconResourceIdConverter.Instance);
		}

		protected override void Localize() {
			base.Localize();

			TitleTextView.Text = MobileStrings.RecentlyUsed;
			SearchText.Text = MobileStrings.TypeIndicatorNameLikeSmaOrRsi;
		}

		/// <summary>
		/// Each of these views is fetched with FindViewById on every access, so each is null until
		/// the layout holding its id has been inflated.
		/// </summary>
		TextView TitleTextView => FindViewById<TextView>(Resource.Id.chart_indicator_sheet_title);
		DecoratedRecyclerView RecentlyUsedItemsView => FindViewById<DecoratedRecyclerView>(Resource.Id.chart_indicator_sheet_recently_used);
		TextView SearchText => FindViewById<TextView>(Resource.Id.chart_indicator_sheet_search_text);
		ImageView SearchImage => FindViewById<ImageView>(Resource.Id.chart_indicator_sheet_search_image);
		View DividerView => FindViewById<View>(Resource.Id.chart_indicator_sheet_divider);
		ImageView EditImageView => FindViewById<ImageView>(Resource.Id.chart_indicator_sheet_edit);

		/// <summary>
		/// This setter-only property hides the base Visibility with new, so it runs only when
		/// assigned through a ChartIndicatorSheetView reference, not through a base View reference.
		/// </summary>
		public new ViewStates Visibility {
			set {
				base.Visibility = value;
				if(value == ViewStates.Visible) {
					// When the sheet is shown, the list scrolls back to its top. The null check
					// covers the case where the layout is not yet inflated.
					RecentlyUsedItemsView?.ScrollToPosition(0);
				}
			}
		}
	}
}
