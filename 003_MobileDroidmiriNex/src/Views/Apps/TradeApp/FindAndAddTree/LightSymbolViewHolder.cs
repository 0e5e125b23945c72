/*
 * Binds one row of the flat symbol list. The row shows the symbol's name and description and has
 * two separate tap areas. One toggles whether the symbol is included, which the checkbox reflects,
 * and the other runs the symbol's select command.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree
{
    public class LightSymbolViewHolder : BaseRecyclerViewHolder<ILightSymbolViewModel>
    {
        public LightSymbolViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ILightSymbolViewModel>, ILightSymbolViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindText(SymbolNameTextView, model => model.Name)
                .BindText(SymbolDescriptionTextView, model => model.Description);

            // The inclusion state and its toggle command both come from the nested
            // IncludableSymbolViewModel, not from the row's own view model. The checkbox only
            // displays IsIncluded, while the surrounding click area runs the toggle command.
            bindingSet
                .BindChecked(AddSymbolToCurrentWatchListCheckBox, vm => vm.IncludableSymbolViewModel.IsIncluded)
                .BindClickAndEnability(CheckBoxClickArea, vm => vm.IncludableSymbolViewModel.ToggleIsIncludedCommand);

            // This click area is separate from the checkbox area, so selecting a symbol does not
            // change whether it is included.
            bindingSet
                .BindClickAndEnability(NavigateToSymbolClickArea, vm => vm.SelectCommand);
        }

        /// <summary>
        /// These properties look up their views by id each time they are accessed.
        /// </summary>
        private View NavigateToSymbolClickArea => FindViewById<View>(Resource.Id.symbol_navigate_click_area);

        private View CheckBoxClickArea => FindViewById<View>(Resource.Id.symbol_navigate_checkbox_click_area);

        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.symbol_name_text_view);

        private TextView SymbolDescriptionTextView => FindViewById<TextView>(Resource.Id.symbol_description_text_view);

        private CheckBox AddSymbolToCurrentWatchListCheckBox => FindViewById<CheckBox>(Resource.Id.add_symbol_to_watch_list_check_box);
    }
}
