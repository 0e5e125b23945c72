/*
 * Header row holder for the history list, bound to the whole tab view model. Each sortable column
 * view is found by id, given its text alignment, and bound to one column view model's title, sort
 * state, direction and sort command. Those bindings are made by extending a column selector into
 * member paths, so the one tab context drives all four columns.
 */
using System;
using System.Linq.Expressions;
using Android.Views;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.History;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    /// <summary>
    /// Header row of the history list: one sorting column per sortable field; its context is the
    /// whole tab view model.
    /// </summary>
    public class HistoryHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IHistoryTabViewModel>
    {
        public HistoryHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IHistoryTabViewModel>, IHistoryTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Time and symbol align to the row start, while volume and price align to the row end,
            // to match the data rows beneath.
            BindColumn(bindingSet, Resource.Id.historyHeader_time_column, vm => vm.TimeColumn, ColumnContentGravity.RowStart);
            BindColumn(bindingSet, Resource.Id.historyHeader_symbol_column, vm => vm.SymbolColumn, ColumnContentGravity.RowStart);
            BindColumn(bindingSet, Resource.Id.historyHeader_volume_column, vm => vm.VolumeColumn, ColumnContentGravity.RowEnd);
            BindColumn(bindingSet, Resource.Id.historyHeader_price_column, vm => vm.PriceColumn, ColumnContentGravity.RowEnd);
        }

        private void BindColumn(MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IHistoryTabViewModel>, IHistoryTabViewModel> bindingSet,
            int id, Expression<Func<IHistoryTabViewModel, HistoryColumnViewModel>> column, ColumnContentGravity gravity)
        {
            var columnView = FindViewById<TableHeaderItemWithSortingIconView>(id);
            // Alignment is set once here and is not bound, so it never changes after binding.
            columnView.TitleTextGravity = gravity;

            // The column's members are bound as paths through the header's context, so each
            // column follows its sort state without a context of its own.
            bindingSet.Bind(columnView).For(v => v.TitleText).To(Path<string>(column, nameof(HistoryColumnViewModel.Title))).OneWay();
            // The arrow appears only on the column that is sorted, and the next binding sets which
            // way it points.
            bindingSet.Bind(columnView).For(v => v.IsArrowVisible).To(Path<bool>(column, nameof(HistoryColumnViewModel.IsSorted))).OneWay();
            bindingSet.Bind(columnView).For(v => v.ArrowPointsToBottom).To(Path<bool>(column, nameof(HistoryColumnViewModel.IsDescending))).OneWay();
            // A click runs the column's own sort command through the same path.
            bindingSet.BindClick(columnView, Path<IMobileCommand>(column, nameof(HistoryColumnViewModel.SortCommand)));
        }

        /// <summary>
        /// Builds a new lambda by adding a property access to the column selector's body and
        /// reusing its parameter. For example, vm =&gt; vm.TimeColumn with "Title" becomes vm =&gt;
        /// vm.TimeColumn.Title. An unknown member name or a mismatched T makes building the
        /// expression throw, and nameof keeps the names checked at compile time.
        /// </summary>
        private static Expression<Func<IHistoryTabViewModel, T>> Path<T>(Expression<Func<IHistoryTabViewModel, HistoryColumnViewModel>> column, string member)
        {
            return Expression.Lambda<Func<IHistoryTabViewModel, T>>(Expression.Property(column.Body, member), column.Parameters);
        }
    }
}
