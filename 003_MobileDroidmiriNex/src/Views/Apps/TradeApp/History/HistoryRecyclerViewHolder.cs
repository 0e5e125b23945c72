/*
 * Recycler row holder for one deal in the history list. It binds six text views by id and formats
 * the values in code. Time, volume and price use fixed .NET format patterns, the position impact
 * goes through a localization service, and the symbol and side are bound as text directly.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    /// <summary>
    /// Row of the history list: one deal's time, symbol, side and impact, volume and price.
    /// </summary>
    public class HistoryRecyclerViewHolder : BaseRecyclerViewHolder<HistoryItemViewModel>
    {
        public HistoryRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<HistoryItemViewModel>, HistoryItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Views are looked up once while the bindings are being created, not through
            // accessors.
            bindingSet
                .BindOneWay(FindViewById<TextView>(Resource.Id.historyItem_time_textView), (v, time) => v.Text = time.ToString("dd/MM/yyyy HH:mm"), vm => vm.Time)
                .BindText(FindViewById<TextView>(Resource.Id.historyItem_symbol_textView), vm => vm.SymbolName)
                .BindText(FindViewById<TextView>(Resource.Id.historyItem_side_textView), vm => vm.TradeSide)
                .BindOneWay(FindViewById<TextView>(Resource.Id.historyItem_impact_textView), (v, impact) => v.Text = PositionImpactLocalizationService.Localize(impact), vm => vm.PositionImpact)
                .BindOneWay(FindViewById<TextView>(Resource.Id.historyItem_volume_textView), (v, volume) => v.Text = volume.ToString("0.##"), vm => vm.Volume)
                .BindOneWay(FindViewById<TextView>(Resource.Id.historyItem_price_textView), (v, price) => v.Text = price.ToString("0.#####"), vm => vm.Price);
        }
    }
}
