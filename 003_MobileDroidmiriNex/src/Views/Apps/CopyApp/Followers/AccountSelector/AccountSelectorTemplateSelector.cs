/*
 * Maps account selector items to two kinds of row. Broker items get view type 0 and the broker
 * layout; every other item gets type 1 and the parent-account layout. CreateItemView picks the
 * view class by the item itself and initializes it before returning it. CreateSelectedItemView
 * uses the compact selected view only for a parent account item paired with the parent-account
 * template. Any other pairing falls back to the normal row.
 */
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AccountSelector
{
    /// <summary>
    /// The account selector's rows: a broker heading its accounts, and each account. The selected
    /// account shows without its details, which the selector shows below the box.
    /// </summary>
    public sealed class AccountSelectorTemplateSelector : IListItemViewTemplateSelector
    {
        #region Fields

        private const int BrokerViewType = 0;
        private const int ParentAccountViewType = 1;

        #endregion

        #region Public Methods

        public int GetItemViewType(object item)
        {
            // Anything that is not a broker item, null included, counts as an account row.
            return item is IBrokerAccountSelectorItemViewModel ? BrokerViewType : ParentAccountViewType;
        }

        public int GetItemLayoutId(int fromViewType)
        {
            // Any view type other than 0 gets the parent-account layout.
            return fromViewType == BrokerViewType ? Resource.Layout.miriNex_BrokerItemView : Resource.Layout.miriNex_ParentAccountItemView;
        }

        public BaseListItemView CreateItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            // The class follows the data context, not templateId; templateId is only handed on to
            // the view.
            if (dataContext is IBrokerAccountSelectorItemViewModel)
            {
                var brokerView = new BrokerItemView(layoutInflaterHolder, dataContext, parent, templateId);
                brokerView.Initialize();
                return brokerView;
            }

            var accountView = new ParentAccountItemView(layoutInflaterHolder, dataContext, parent, templateId);
            accountView.Initialize();
            return accountView;
        }

        public BaseListItemView CreateSelectedItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            // A broker row picked in the list shows as itself until the view model puts its account
            // back.
            if (dataContext is not IParentAccountSelectorItemViewModel || templateId != Resource.Layout.miriNex_ParentAccountItemView)
            {
                // The template is worked out again from the item, so a mismatched templateId
                // passed in is dropped. For example, a broker item yields type 0 and the broker
                // layout.
                return CreateItemView(layoutInflaterHolder, dataContext, parent, GetItemLayoutId(GetItemViewType(dataContext)));
            }

            // The selected view is built without a template id.
            var selectedView = new SelectedParentAccountItemView(layoutInflaterHolder, dataContext, parent);
            selectedView.Initialize();
            return selectedView;
        }

        #endregion
    }
}
