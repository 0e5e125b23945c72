/*
 * Binds one affected-symbol row: the name and description labels follow the item view model, and
 * tapping the whole row runs ShowSymbolOverviewCommand.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Symbols.AffectedSymbols;

namespace Mobile.Droid.miriNex.Views.Symbols.AffectedSymbols
{
    public class AffectedSymbolViewHolder : BaseRecyclerViewHolder<AffectedSymbolItemViewModel>
    {
	    /// <summary>
	    /// Both labels are found by id on each access, not cached.
	    /// </summary>
	    private TextView NameTextView => FindViewById<TextView>(Resource.Id.Name);
	    private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.Description);

	    public AffectedSymbolViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
	    {
	    }

	    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<AffectedSymbolItemViewModel>, AffectedSymbolItemViewModel> bindingSet)
	    {
		    base.CreateBindings(view, bindingSet);

		    bindingSet.BindText(NameTextView, (AffectedSymbolItemViewModel vm) => vm.Name);
		    bindingSet.BindText(DescriptionTextView, (AffectedSymbolItemViewModel vm) => vm.Description);
		    // The binding is on ItemView, so the entire row is the tap target, and its enabled
		    // state follows whether the command can execute.
		    bindingSet.BindClickAndEnability(ItemView, (AffectedSymbolItemViewModel vm) => vm.ShowSymbolOverviewCommand);
	    }
    }
}
