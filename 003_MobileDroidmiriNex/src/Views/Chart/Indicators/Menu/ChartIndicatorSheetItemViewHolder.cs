/*
 * Binds one row of the indicator sheet to its menu item view model: the name text view shows the
 * item's Name and a tap on it runs the item's SelectCommand.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.IndicatorList.Menu;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Menu
{
    /// <summary>
    /// Row of the indicator sheet: the indicator's name, which puts it on the chart.
    /// </summary>
    public sealed class ChartIndicatorSheetItemViewHolder : BaseRecyclerViewHolder<IIndicatorMenuItemViewModel>
    {
        public ChartIndicatorSheetItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IIndicatorMenuItemViewModel>, IIndicatorMenuItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Text and click both go on the one name view, so the tappable area of the row is that
            // text view alone.
            bindingSet
                .BindText(NameTextView, vm => vm.Name)
                .BindClickAndEnability(NameTextView, vm => vm.SelectCommand);
        }

        private TextView NameTextView => FindViewById<TextView>(Resource.Id.chart_indicator_sheet_item_name);
    }
}
