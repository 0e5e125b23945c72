/*
 * Binds one asset-class settings row: the name label shows the view model's Name, and the combo
 * box lists AllowedTradingModes and is bound to SelectedTradingOption. The combo box is looked up
 * and its adapter set up on first access, then reused. The name label is looked up again on each
 * access.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Settings.AssetsSettings;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.Droid.miriNex.Views.Settings
{
    public class AssetClassSettingsRecyclerViewHolder : BaseRecyclerViewHolder<AssetClassSettingsViewModel>
    {
	    private TextView NameTextView => FindViewById<TextView>(Resource.Id.Name);

	    private ComboBox _assetClassOptionComboBox;
        private ComboBox AssetClassOptionComboBox
        {
	        get
	        {
		        // Cached so the adapter's item view is set up only once; without it, each access
		        // would look the view up again and reconfigure its adapter.
		        if(_assetClassOptionComboBox != null)
			        return _assetClassOptionComboBox;
		        
		        _assetClassOptionComboBox = FindViewById<ComboBox>(Resource.Id.AssetClassOptionComboBox);
			        
		        // Each option is shown as plain text taken from its Title.
		        _assetClassOptionComboBox.Adapter
			        .SetPlainTextItemView<IListOptionViewModelWithValue<AssetClassTradingMode>>(wrapper => wrapper.Title);

		        return _assetClassOptionComboBox;
	        }
        }

	    public AssetClassSettingsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
	    }

	    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<AssetClassSettingsViewModel>, AssetClassSettingsViewModel> bindingSet)
	    {
		    base.CreateBindings(view, bindingSet);

		    bindingSet.BindText(NameTextView, (AssetClassSettingsViewModel vm) => vm.Name);
		    bindingSet.BindComboBox(AssetClassOptionComboBox, (AssetClassSettingsViewModel vm) => vm.AllowedTradingModes, (AssetClassSettingsViewModel vm) => vm.SelectedTradingOption);
	    }
    }
}
