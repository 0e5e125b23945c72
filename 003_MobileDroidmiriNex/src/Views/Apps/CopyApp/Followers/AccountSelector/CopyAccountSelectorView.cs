/*
 * Shows a copy-trading account picker: a combo box of account items, broker name and details, an
 * info button, and a details line for the chosen account. Fluent bindings tie these views to an
 * IAccountSelectorViewModel. SelectedAccount is bound both to the combo box and, two-way, to this
 * view's SelectedItem, whose setter copies the chosen parent account's details into a separate
 * text view. The list-item views below bind broker and parent-account item view models; the
 * selected item is shown with the parent-account layout, and the combo box takes an
 * AccountSelectorTemplateSelector to choose layouts for the other rows.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AccountSelector;

[Register("mirinex.CopyAccountSelectorView")]
public class CopyAccountSelectorView : BindableConstraintView<CopyAccountSelectorView, IAccountSelectorViewModel>
{
    private ICopyAccountSelectorItemViewModel _selectedItem;
    
    public CopyAccountSelectorView(Context context, IAttributeSet attributeSet = null)
        : base(context, attributeSet)
    {
    }

    /// <summary>
    /// The base view inflates this layout. OnLayoutReady and CreateBindings depend on the child ids
    /// looked up at the bottom of the class.
    /// </summary>
    protected override int LayoutId => Resource.Layout.miriNex_CopyAccountSelectorView;
    
    public override InflatePriority InflatePriority => InflatePriority.Last;

    public string Hint
    {
        get => AccountSelectorComboBox.Hint;
        set => AccountSelectorComboBox.Hint = value;
    }
    
    [UsedImplicitly]
    public ICopyAccountSelectorItemViewModel SelectedItem
    {
        get => _selectedItem;
        set
        {
            _selectedItem = value;
            // Only parent-account items carry Details. For any other item type, or for null, the
            // text is cleared to an empty string.
            AccountDetailsTextView.Text = (value as IParentAccountSelectorItemViewModel)?.Details ?? string.Empty;
        }
    }

    protected override void OnLayoutReady()
    {
        base.OnLayoutReady();
        
        // Runs after inflation because the combo box comes from the inflated layout; the chosen
        // account is always shown with the parent-account layout.
        AccountSelectorComboBox.SelectedItemTemplateId = Resource.Layout.miriNex_ParentAccountItemView;
        AccountSelectorComboBox.ItemTemplateSelector = new AccountSelectorTemplateSelector();
    }

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<CopyAccountSelectorView, IAccountSelectorViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // SelectedAccount is bound twice: once to the combo box selection and once, two-way, to
        // SelectedItem, so the details text follows the combo box.
        bindingSet.BindMaterialComboBoxWithMultipleLayouts(AccountSelectorComboBox, vm => vm.AccountSelectorItems, vm => vm.SelectedAccount)
            .BindClickAndEnability(AccountSelectorInfoButton, vm => vm.InfoTooltipCommand)
            .BindProperty(
                this, v => v.SelectedItem,
                vm => vm.SelectedAccount, BindingMode.TwoWay)
            .BindText(BrokerNameTextView, vm => vm.BrokerTitle)
            .BindText(BrokerDetailsTextView, vm => vm.BrokerDetails)
            .BindVisibility(AccountSelectorComboBox, vm => vm.IsVisible)
            .BindVisibility(AccountSelectorInfoButton, vm => vm.IsVisible)
            .BindVisibility(AccountDetailsTextView, vm => vm.IsVisible);
    }

    /// <summary>
    /// Each of these properties calls FindViewById on every access, with no caching.
    /// </summary>
    private MaterialComboBoxWithMultipleLayouts AccountSelectorComboBox => FindViewById<MaterialComboBoxWithMultipleLayouts>(Resource.Id.miriNex_CopyAccountSelectorView_AccountSelectorComboBox);
    
    private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.miriNex_CopyAccountSelectorView_BrokerNameTextView);
    
    private TextView BrokerDetailsTextView => FindViewById<TextView>(Resource.Id.miriNex_CopyAccountSelectorView_BrokerDetailsTextView);
    
    private ImageView AccountSelectorInfoButton => FindViewById<ImageView>(Resource.Id.miriNex_CopyAccountSelectorView_AccountSelectorInfoButton);
    
    private TextView AccountDetailsTextView => FindViewById<TextView>(Resource.Id.miriNex_CopyAccountSelectorView_AccountDetailsTextView);
}

/// <summary>
/// A list row for a broker entry, showing only the item's Title.
/// </summary>
public class BrokerItemView : BaseListItemView<BrokerItemView, IBrokerAccountSelectorItemViewModel>
{
    public BrokerItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        : base(layoutInflaterHolder, dataContext, parent, templateId)
    {
    }

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<BrokerItemView, IBrokerAccountSelectorItemViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        bindingSet.BindText(BrokerNameWithPlantStatusTextView, vm => vm.Title);
    }

    private TextView BrokerNameWithPlantStatusTextView =>
        Content.FindViewById<TextView>(Resource.Id.miriNex_BrokerItemView_BrokerNameWithPlantStatusTextView);
}

/// <summary>
/// A dropdown row for a parent account: login title, a live or demo icon chosen from IsLive, and
/// the account details.
/// </summary>
public class ParentAccountItemView : BaseListItemView<ParentAccountItemView, IParentAccountSelectorItemViewModel>
{
    public ParentAccountItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        : base(layoutInflaterHolder, dataContext, parent, templateId)
    {
    }

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<ParentAccountItemView, IParentAccountSelectorItemViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        bindingSet.
            BindText(AccountLoginTextView, vm => vm.Title)
            .BindDrawableId(
                AccountIconImageView, vm => vm.IsLive,
                isLive => isLive ? Resource.Drawable.miriNex_ic_account_live : Resource.Drawable.miriNex_ic_account_demo)
            .BindText(ParentAccountDetailsTextView, vm => vm.Details);
    }

    private TextView AccountLoginTextView => Content.FindViewById<TextView>(Resource.Id.miriNex_ParentAccountItemView_LoginTextView);
    
    private AndroidX.AppCompat.Widget.AppCompatImageView AccountIconImageView => Content.FindViewById<AndroidX.AppCompat.Widget.AppCompatImageView>(Resource.Id.miriNex_ParentAccountItemView_AccountTypeImageView);
    
    private TextView ParentAccountDetailsTextView => Content.FindViewById<TextView>(Resource.Id.miriNex_ParentAccountItemView_DetailsTextView);
}

public class SelectedParentAccountItemView : BaseListItemView<SelectedParentAccountItemView, IParentAccountSelectorItemViewModel>
{
    /// <summary>
    /// Always uses the parent-account row layout, whatever template the combo box would supply.
    /// </summary>
    public SelectedParentAccountItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent)
        : base(layoutInflaterHolder, dataContext, parent, Resource.Layout.miriNex_ParentAccountItemView)
    {
    }

    /// <summary>
    /// Unlike ParentAccountItemView, this binds no details. In the picker, CopyAccountSelectorView
    /// shows them in its own text view through SelectedItem.
    /// </summary>
    protected override void CreateBindings(MvxFluentBindingDescriptionSet<SelectedParentAccountItemView, IParentAccountSelectorItemViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        bindingSet.
            BindText(AccountLoginTextView, vm => vm.Title)
            .BindDrawableId(
                AccountIconImageView, vm => vm.IsLive,
                isLive => isLive ? Resource.Drawable.miriNex_ic_account_live : Resource.Drawable.miriNex_ic_account_demo);
    }

    private TextView AccountLoginTextView => Content.FindViewById<TextView>(Resource.Id.miriNex_ParentAccountItemView_LoginTextView);
    
    private AndroidX.AppCompat.Widget.AppCompatImageView AccountIconImageView => Content.FindViewById<AndroidX.AppCompat.Widget.AppCompatImageView>(Resource.Id.miriNex_ParentAccountItemView_AccountTypeImageView);
}
