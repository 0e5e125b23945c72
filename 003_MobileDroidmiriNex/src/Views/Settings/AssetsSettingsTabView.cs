/*
 * Tab fragment showing the asset-class settings list: the recycler view's items come from the view
 * model's Assets, and each item is shown by an AssetClassSettingsRecyclerViewHolder.
 */
using System.Linq.Expressions;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Settings.AssetsSettings;

namespace Mobile.Droid.miriNex.Views.Settings
{
    public class AssetsSettingsTabView : TabFragment<AssetsSettingsTabViewModel>
    {
	    protected override int LayoutId => Resource.Layout.assets_settings_tab_view;

	    private DecoratedRecyclerView AssetsList => FindViewById<DecoratedRecyclerView>(Resource.Id.AssetsList);

	    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<AssetsSettingsTabViewModel>, AssetsSettingsTabViewModel> bindingSet)
	    {
		    base.CreateBindings(view, bindingSet);

		    bindingSet.BindItemsSource(AssetsList, (AssetsSettingsTabViewModel vm) => vm.Assets);
	    }

	    protected override void OnLayoutCreated()
	    {
		    base.OnLayoutCreated();

		    // Each new row gets its own holder, built from the inflated item view and the binding
		    // context passed in.
		    AssetsList.SetViewHolderCreator((itemView, context) => new AssetClassSettingsRecyclerViewHolder(itemView, context));
	    }
    }
}
