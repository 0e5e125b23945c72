using Android.Views;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.History;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    /// <summary>
    /// Shared history tab: one list with the sorting header and a row per deal, a filter button and
    /// a loading overlay.
    /// </summary>
    public abstract class HistoryTabViewBase<TViewModel> : TabFragment<TViewModel>
        where TViewModel : class, IHistoryTabViewModel
    {
        protected override int LayoutId => Resource.Layout.history_tab_layout;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var decoratedRecyclerView = view
                .FindViewById<DecoratedRecyclerView>(Resource.Id.history_tab_recycler_view)
                .NotNull();

            // The header receives the tab view model itself, the rows the entries of Items.
            decoratedRecyclerView
                .SetViewHolderCreator((itemView, context) => new HistoryRecyclerViewHolder(itemView, context))
                .SetHeaderViewHolderCreator((itemView, context) => new HistoryHeaderRecyclerViewHolder(itemView, context));

            bindingSet
                .BindHeaderContext(decoratedRecyclerView, vm => vm)
                .BindItemsSource(decoratedRecyclerView, vm => vm.Items);

            bindingSet
                .BindClick(view.FindViewById<View>(Resource.Id.history_tab_filter_button), vm => vm.FilterCommand)
                .BindVisibility(view.FindViewById<View>(Resource.Id.loading_view), vm => vm.IsLoading);
        }
    }
}
