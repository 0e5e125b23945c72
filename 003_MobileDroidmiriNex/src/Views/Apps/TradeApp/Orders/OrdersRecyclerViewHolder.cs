/*
 * Recycler row holder for one pending order. It binds the symbol name, description, volume and
 * price text to the order item view model and wires a cancel button to its cancel command. The
 * button caption is set by localization and is not bound.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    /// <summary>
    /// One pending order of the orders list, with its cancel button.
    /// </summary>
    public class OrdersRecyclerViewHolder : BaseRecyclerViewHolder<OrderItemViewModel>
    {
        #region Views

        /// <summary>
        /// Each accessor searches this row's view on every read, so it is only valid once the row
        /// layout is inflated.
        /// </summary>
        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.order_symbol_name);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.order_description);
        private TextView VolumeTextView => FindViewById<TextView>(Resource.Id.order_volume);
        private TextView PriceTextView => FindViewById<TextView>(Resource.Id.order_price);
        private Button CancelButton => FindViewById<Button>(Resource.Id.order_cancel_button);

        #endregion

        public OrdersRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<OrderItemViewModel>, OrderItemViewModel> bindingSet)
        {
            // Volume and price are bound as the view model gives them, with no formatting here,
            // unlike the history rows.
            bindingSet
                .BindText(SymbolNameTextView, vm => vm.SymbolName)
                .BindText(DescriptionTextView, vm => vm.Description)
                .BindText(VolumeTextView, vm => vm.Volume)
                .BindText(PriceTextView, vm => vm.Price)
                .BindClickAndEnability(CancelButton, vm => vm.CancelCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The caption is set once, after the base has done its own localizing.
            CancelButton.Text = MobileStrings.CancelOrder;
        }
    }
}
