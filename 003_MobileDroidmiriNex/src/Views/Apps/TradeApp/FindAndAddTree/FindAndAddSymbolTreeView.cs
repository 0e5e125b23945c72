/*
 * Builds a full-screen symbol picker with a filter box over two alternative lists: an expandable
 * tree of grouped symbols and a flat list of matching symbols. The view model's
 * AreGroupedSymbolsVisible flag picks which list is shown, and the clear-search icon appears only
 * alongside the flat list. IsLoading swaps the apply button for a loading indicator. Once the
 * layout exists, the filter box takes focus and opens the keyboard.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Google.Android.Material.FloatingActionButton;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree
{
    public class FindAndAddSymbolTreeView : BaseFullScreenFragment<IFindAndAddSymbolTreeViewModel>
    {
        protected override int LayoutId => Resource.Layout.find_and_add_symbol_tree_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IFindAndAddSymbolTreeViewModel>, IFindAndAddSymbolTreeViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The selector chooses the row layout for each tree entry and is attached before the
            // expandable items source is bound.
            SymbolsTreeDecoratedRecyclerView.SetItemTemplateSelector(new FindAndAddSymbolTreeItemTemplateSelector());

            bindingSet
                .BindExpandableItemsSource(SymbolsTreeDecoratedRecyclerView, vm => vm.GroupedSymbols);

            // This list and the flat list below are bound to the same flag, one normally and one
            // inverted, so exactly one of them is visible at a time.
            bindingSet
                .BindVisibility(SymbolsTreeDecoratedRecyclerView, model => model.AreGroupedSymbolsVisible);

            SymbolsListDecoratedRecyclerView.SetViewHolderCreator((itemView, context) => new LightSymbolViewHolder(itemView, context));

            bindingSet
                .BindItemsSource(SymbolsListDecoratedRecyclerView, vm => vm.Symbols);

            bindingSet
                .BindInvertedVisibility(SymbolsListDecoratedRecyclerView, model => model.AreGroupedSymbolsVisible);

            // The binding is two-way, so typing updates FilterText and any change the view model
            // makes to FilterText is written back into the box.
            bindingSet
                .BindProperty(FilterTextView, v => v.Text, vm => vm.FilterText, BindingMode.TwoWay)
                .BindProperty(FilterTextView, v => v.TextViewHint, model => model.FindSymbolHint);

            bindingSet
                .BindClickAndEnability(CancelSearchImage, model => model.ClearFilterCommand);

            // The clear icon follows the flat list's visibility and is hidden while the grouped
            // tree is shown.
            bindingSet
                .BindInvertedVisibility(CancelSearchImage, model => model.AreGroupedSymbolsVisible);

            bindingSet
                .BindClickAndEnability(ApplyFloatingButton, model => model.ApplyCommand);

            // The apply button is hidden while IsLoading is true, and the loading view below is
            // shown for the same flag.
            bindingSet
                .BindInvertedVisibility(ApplyFloatingButton, model => model.IsLoading);

            bindingSet
                .BindVisibility(view.FindViewById<View>(Resource.Id.loading_view), vm => vm.IsLoading);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // This runs after the base layout step, so the filter box already exists when it is
            // focused.
            FilterTextView
                .SetFocusAndShowKeyboard();
        }

        /// <summary>
        /// These properties search the fragment's View on every access, so they return nothing
        /// usable before the view is created.
        /// </summary>
        private DecoratedEditText FilterTextView => View.FindViewById<DecoratedEditText>(Resource.Id.find_and_add_symbol_tree_filter_edit);

        private DecoratedExpandableRecyclerView SymbolsTreeDecoratedRecyclerView => View.FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.symbols_tree_decorated_recycler_view);

        private DecoratedRecyclerView SymbolsListDecoratedRecyclerView => View.FindViewById<DecoratedRecyclerView>(Resource.Id.symbols_list_decorated_recycler_view);

        private ImageView CancelSearchImage => View.FindViewById<ImageView>(Resource.Id.find_and_add_symbol_tree_cancel_search_image);

        private FloatingActionButton ApplyFloatingButton => View.FindViewById<FloatingActionButton>(Resource.Id.find_and_add_symbol_tree_save_button);
    }
}
