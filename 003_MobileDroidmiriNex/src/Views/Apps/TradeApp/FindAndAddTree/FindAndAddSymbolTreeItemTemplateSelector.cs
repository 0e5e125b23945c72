/*
 * Chooses the rows of the symbol tree by item type. Group view models get a group header layout
 * and holder, and everything else gets a light symbol row. View type, layout and holder creator
 * are all keyed on the same two constants, so the three methods must stay in step.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree.Groups;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// Rows of the symbol tree: a group header for each group, a symbol row for each symbol.
    /// </summary>
    public sealed class FindAndAddSymbolTreeItemTemplateSelector : IMvxTemplateSelector, IExtendedTemplateSelector
    {
        private const int GroupViewType = 0;
        private const int SymbolViewType = 1;

        /// <summary>
        /// Anything that is not a group, including null, is treated as a symbol row, because a type
        /// test on null is false.
        /// </summary>
        public int GetItemViewType(object item) => item is ExpandableSymbolsGroupViewModelBase ? GroupViewType : SymbolViewType;

        /// <summary>
        /// Any view type other than the group constant maps to the symbol layout.
        /// </summary>
        public int GetItemLayoutId(int fromViewType) => fromViewType == GroupViewType
            ? Resource.Layout.find_and_add_symbol_group_item
            : Resource.Layout.find_and_add_light_symbol_item;

        /// <summary>
        /// Returns a creator rather than a holder, so the list can build holders itself once a view
        /// is inflated.
        /// </summary>
        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType) => viewType == GroupViewType
            ? (itemView, context) => new SymbolGroupRecyclerViewHolder(itemView, context)
            : (itemView, context) => new LightSymbolViewHolder(itemView, context);
    }
}
