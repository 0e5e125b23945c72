/*
 * Shared base for orders tabs. It inflates the orders tab layout and sets up one recycler view
 * with a header, the order rows, and a footer, each with its own view holder. Loading status
 * controls the visibility of the loading view.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Controls.Progress;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
    public abstract class OrdersTabViewBase<TViewModel> : TabFragment<TViewModel>
        where TViewModel : class, IOrdersTabViewModel
    {
        protected override int LayoutId => Resource.Layout.orders_tab_layout;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // NotNull is applied to the lookup because every binding below depends on the recycler
            // view.
            var decoratedRecyclerView = view
                .FindViewById<DecoratedRecyclerView>(Resource.Id.orders_tab_recycler_view)
                .NotNull();

            // The three creators build holders for ordinary rows, the single header and the single
            // footer, respectively.
            decoratedRecyclerView
                .SetViewHolderCreator((itemView, context) => new OrdersRecyclerViewHolder(itemView, context))
                .SetHeaderViewHolderCreator((itemView, context) => new OrdersHeaderRecyclerViewHolder(itemView, context))
                .SetFooterViewHolderCreator((itemView, context) => new OrdersFooterRecyclerViewHolder(itemView, context));

            // The header and footer are given the whole view model as their context, and only
            // Items supplies the per-row view models.
            bindingSet
                .BindHeaderContext(decoratedRecyclerView, vm => vm)
                .BindItemsSource(decoratedRecyclerView, vm => vm.Items)
                .BindFooterContext(decoratedRecyclerView, vm => vm);

            // The loading indicator follows IsLoading on the nested LoadingStatusViewModel.
            bindingSet
                .BindVisibility(view.FindViewById<View>(Resource.Id.loading_view), vm => vm.LoadingStatusViewModel.IsLoading);
        }
    }
}
