/*
 * Full-screen fragment listing affected symbols: once the layout exists, the recycler view is told
 * to build an AffectedSymbolViewHolder for each row, and its items are bound to the view model's
 * Items.
 */
using System.Linq.Expressions;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Symbols.AffectedSymbols;

namespace Mobile.Droid.miriNex.Views.Symbols.AffectedSymbols
{
    public class AffectedSymbolListView : BaseFullScreenFragment<AffectedSymbolListViewModel>
    {
	    protected override int LayoutId { get; } = Resource.Layout.affected_symbol_list_view;

	    /// <summary>
	    /// Looked up afresh on each access rather than cached.
	    /// </summary>
	    private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.RecyclerView);

	    protected override void OnLayoutCreated()
	    {
		    base.OnLayoutCreated();

		    RecyclerView.SetViewHolderCreator((itemView, context) => new AffectedSymbolViewHolder(itemView, context));
	    }
	    
	    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<AffectedSymbolListViewModel>, AffectedSymbolListViewModel> bindingSet)
	    {
		    base.CreateBindings(view, bindingSet);

		    // Each element of Items becomes one row, bound through its own holder.
		    bindingSet.BindItemsSource(RecyclerView, (AffectedSymbolListViewModel vm) => vm.Items);
	    }
    }
}
