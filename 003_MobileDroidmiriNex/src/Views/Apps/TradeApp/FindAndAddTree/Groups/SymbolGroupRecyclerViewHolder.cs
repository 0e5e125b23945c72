/*
 * Binds one expandable group header row. It shows the group name, switches the title font while
 * the group is expanded, mirrors the expanded state in a checkbox, and toggles expansion when the
 * row is tapped.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree.Groups
{
    public class SymbolGroupRecyclerViewHolder : BaseRecyclerViewHolder<ExpandableSymbolsGroupViewModelBase>
    {
        public SymbolGroupRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ExpandableSymbolsGroupViewModelBase>, ExpandableSymbolsGroupViewModelBase> bindingSet)
        {
            var nameTextView = view.FindViewById<TextView>(Resource.Id.expander_title);

            bindingSet
                .BindText(nameTextView, model => model.Name);

            // The font family is chosen by IsExpanded, so an open group's title is drawn
            // differently from a closed one.
            bindingSet
               .BindIsSelectedFontFamily(nameTextView, vm => vm.IsExpanded);

            var isExpandedCheckBox = view.FindViewById<CheckBox>(Resource.Id.sort_by_groups_expander_icon);

            // The checkbox acts as the expander icon and shows the state; taps are handled by the
            // row-level command bound below.
            bindingSet
                .BindChecked(isExpandedCheckBox, model => model.IsExpanded);

            // The whole row view is the tap target, and the binding also enables or disables it
            // with the command.
            bindingSet
                .BindClickAndEnability(view, model => model.ToggleIsExpandedCommand);

            base.CreateBindings(view, bindingSet);
        }
    }
}
