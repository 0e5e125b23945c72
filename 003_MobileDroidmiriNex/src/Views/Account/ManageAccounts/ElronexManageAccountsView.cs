/*
 * Fragment page that binds a title and four command buttons to the manage-accounts view model and
 * sets the button captions from localized strings. Binding and localizing each call the base first
 * and then look up their views by id in the inflated layout. Captions are set once in code, not
 * through bindings, so they never change while the page lives.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    /// <summary>
    /// The manage-accounts page: a button for each of its commands, enabled as the command can run.
    /// </summary>
    public class ElronexManageAccountsView : BaseFragment<IElronexManageAccountsViewModel>
    {
        /// <summary>
        /// The layout that must contain every id the view accessors below look up.
        /// </summary>
        protected override int LayoutId => Resource.Layout.elronex_manage_accounts_view;

        /// <summary>
        /// The base bindings are set up first, and then the title text and each button's click and
        /// enabled state are bound to their commands.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IElronexManageAccountsViewModel>, IElronexManageAccountsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TitleTextView, vm => vm.Title)
                .BindClickAndEnability(OpenMyElronexButton, vm => vm.OpenMyElronexCommand)
                .BindClickAndEnability(OpenTradingAccountsButton, vm => vm.OpenTradingAccountsCommand)
                .BindClickAndEnability(OpenDemoAccountButton, vm => vm.OpenDemoAccountCommand)
                .BindClickAndEnability(OpenLiveAccountButton, vm => vm.OpenLiveAccountCommand);
        }

        /// <summary>
        /// Button captions are assigned directly. The title is the only bound text.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            OpenMyElronexButton.Text = MobileStrings.ManageAccounts_OpenMyBrokerPlatform;
            OpenTradingAccountsButton.Text = MobileStrings.ManageAccounts_TradingAccounts;
            OpenDemoAccountButton.Text = MobileStrings.ManageAccounts_OpenDemoAccount;
            OpenLiveAccountButton.Text = MobileStrings.ManageAccounts_OpenLiveAccount;
        }

        /// <summary>
        /// Each accessor searches the view tree on every read and caches nothing, so it is only
        /// valid once the layout is inflated, as it is during binding and localizing.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.manage_accounts_title);
        private Button OpenMyElronexButton => FindViewById<Button>(Resource.Id.open_my_elronex_button);
        private Button OpenTradingAccountsButton => FindViewById<Button>(Resource.Id.open_trading_accounts_button);
        private Button OpenDemoAccountButton => FindViewById<Button>(Resource.Id.open_demo_account_button);
        private Button OpenLiveAccountButton => FindViewById<Button>(Resource.Id.open_live_account_button);
    }
}
