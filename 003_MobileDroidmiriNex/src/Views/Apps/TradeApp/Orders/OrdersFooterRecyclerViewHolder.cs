/*
 * Binds the footer row of the orders list to the tab's view model. The row holds a Cancel All
 * button wired to CancelAllCommand. The whole footer is hidden when IsCancelAllVisible is false,
 * and the button text comes from localized strings.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    public class OrdersFooterRecyclerViewHolder : BaseRecyclerViewHolder<OrdersTabViewModelBase>
    {
        private Button CancelAllButton => FindViewById<Button>(Resource.Id.cancel_all_button);

        public OrdersFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<OrdersTabViewModelBase>, OrdersTabViewModelBase> bindingSet)
        {
            bindingSet
                .BindClickAndEnability(CancelAllButton, vm => vm.CancelAllCommand)
                .BindVisibility(view, vm => vm.IsCancelAllVisible, TrueToVisibleFalseToGoneConverter.Instance);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The label is set in code from MobileStrings rather than bound, after the base class
            // has localized the view.
            CancelAllButton.Text = MobileStrings.CancelAll;
        }
    }
}
