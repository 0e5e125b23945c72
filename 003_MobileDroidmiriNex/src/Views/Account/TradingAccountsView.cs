using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Account.ManageAccounts;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts;

namespace Mobile.Droid.miriNex.Views.Account
{
    /// <summary>
    /// The user's trading accounts, one row each, as the account switcher shows them.
    /// </summary>
    public class TradingAccountsView : BaseFragment<TradingAccountsViewModel>
    {
        protected override int LayoutId => Resource.Layout.trading_accounts_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<TradingAccountsViewModel>, TradingAccountsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The selector is set before the items, so the first rows are made by it.
            AccountsListView.SetItemTemplateSelector(new LinkedAccountsSelectorTemplateSelector());
            bindingSet.BindItemsSource(AccountsListView, vm => vm.Accounts);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            TitleTextView.Text = MobileStrings.ManageAccounts_TradingAccounts;
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.trading_accounts_title);
        private DecoratedRecyclerView AccountsListView => FindViewById<DecoratedRecyclerView>(Resource.Id.trading_accounts_list);
    }
}
