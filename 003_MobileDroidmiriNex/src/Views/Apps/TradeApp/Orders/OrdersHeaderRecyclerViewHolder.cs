/*
 * Header row holder for the orders list, bound to the whole tab view model. It contains a
 * no-orders message whose visibility follows the tab's empty flag and whose text is set once from
 * localized strings.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    /// <summary>
    /// Head of the orders list; its context is the whole tab view model. It says so when there is
    /// no order.
    /// </summary>
    public class OrdersHeaderRecyclerViewHolder : BaseRecyclerViewHolder<OrdersTabViewModelBase>
    {
        /// <summary>
        /// The lookup runs on each read within this header's view.
        /// </summary>
        private TextView NoOrdersTextView => FindViewById<TextView>(Resource.Id.no_orders_text_view);

        public OrdersHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<OrdersTabViewModelBase>, OrdersTabViewModelBase> bindingSet)
        {
            // True shows the message and false removes it from the layout, so it takes up no space
            // when orders exist.
            bindingSet.BindVisibility(NoOrdersTextView, vm => vm.IsEmpty, TrueToVisibleFalseToGoneConverter.Instance);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            NoOrdersTextView.Text = MobileStrings.NoOrders;
        }
    }
}
