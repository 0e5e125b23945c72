/*
 * Builds the account picker used to start copying from the copy-accounts service, once at
 * construction and again on every Changed event. Accounts are grouped by broker title, and each
 * group is flattened into a broker heading followed by its accounts, so the list mixes two item
 * kinds. Only account items can become the selection. BrokerTitle and BrokerDetails follow the
 * selected account, and the info command shows a message box titled with its broker.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.Accounts;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
    /// <summary>
    /// The accounts the copy-trading server lists, each broker heading its own. The first account
    /// is picked until the user picks another; a new list keeps the picked account while it is
    /// still listed.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Copy", typeof(IAccountSelectorViewModel))]
    public sealed class AccountSelectorViewModel : ViewModel, IAccountSelectorViewModel
    {
        #region Fields

        private readonly ICopyAccountsService _copyAccountsService;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly IDialogService _dialogService;
        private IParentAccountSelectorItemViewModel _selectedAccount;

        #endregion

        #region Constructors

        public AccountSelectorViewModel(ICopyAccountsService copyAccountsService, IMoneyFormatter moneyFormatter, IDialogService dialogService)
        {
            _copyAccountsService = copyAccountsService;
            _moneyFormatter = moneyFormatter;
            _dialogService = dialogService;
            InfoTooltipCommand = new MobileRelayCommand(ShowInfo, null, true);
            _copyAccountsService.Changed += OnAccountsChanged;
            OnAccountsChanged();
        }

        #endregion

        #region Properties

        public IReadOnlyList<ICopyAccountSelectorItemViewModel> AccountSelectorItems { get; private set; }

        public ICopyAccountSelectorItemViewModel SelectedAccount
        {
            get => _selectedAccount;
            set
            {
                // A broker heading picked in the list leaves the account as it was, and the box
                // hears so.
                if (value is IParentAccountSelectorItemViewModel account)
                {
                    _selectedAccount = account;
                }

                RaisePropertyChanged(nameof(SelectedAccount));
                RaisePropertyChanged(nameof(BrokerTitle));
                RaisePropertyChanged(nameof(BrokerDetails));
            }
        }

        public IMobileCommand InfoTooltipCommand { get; }

        public string BrokerTitle => _selectedAccount?.Account.BrokerTitle;

        public string BrokerDetails => _selectedAccount == null ? null : _selectedAccount.IsLive ? MobileStrings.Live : MobileStrings.Demo;

        /// <summary>
        /// AccountSelectorItems is set by the constructor's call to OnAccountsChanged, so Count is
        /// never read on null.
        /// </summary>
        public bool IsVisible => AccountSelectorItems.Count > 0;

        #endregion

        #region Methods

        private void OnAccountsChanged()
        {
            // A null account list from the service counts as empty: no items, the selector hidden,
            // and no selection.
            var accounts = (_copyAccountsService.ParentAccounts ?? new List<CopyParentAccount>())
                .Select(account => new ParentAccountSelectorItemViewModel(account, _moneyFormatter)).ToList();
            // GroupBy keeps the order in which each broker first appears. For example, accounts A1
            // (broker X), B1 (Y) and A2 (X) become X, A1, A2, Y, B1.
            AccountSelectorItems = accounts.GroupBy(account => account.Account.BrokerTitle)
                .SelectMany(broker => broker.Prepend<ICopyAccountSelectorItemViewModel>(new BrokerAccountSelectorItemViewModel(broker.Key)))
                .ToList();
            RaisePropertyChanged(nameof(AccountSelectorItems));
            RaisePropertyChanged(nameof(IsVisible));
            // The login is read before the field is cleared, so the same account can be found
            // among the freshly built items, which are new objects.
            var picked = _selectedAccount?.Account.TraderLogin;
            // The setter ignores null, so clearing here is what leaves the selection null when the
            // new list is empty instead of keeping a stale item.
            _selectedAccount = null;
            // For example, if login 1001 was picked and is still listed, its new item is selected;
            // if it is gone, the first account is picked instead.
            SelectedAccount = accounts.FirstOrDefault(account => account.Account.TraderLogin == picked) ?? accounts.FirstOrDefault();
        }

        private void ShowInfo()
        {
            // The message box is not awaited; its title is the selected account's broker title, or
            // null when nothing is selected.
            _ = _dialogService.ShowMessageBoxAsync(BrokerTitle, MobileStrings.CopyAccountSelector_Info, MobileStrings.OK, PublicCancellationToken.None);
        }

        #endregion
    }
}
