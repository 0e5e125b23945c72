/*
 * Builds one row per account from the linked-accounts repository and derives the current row by
 * matching trader logins with the connection's current trader account. Rows are rebuilt on
 * AccountsChanged, and CurrentAccount is raised again on IsReadyChanged. Setting CurrentAccount
 * asks the switch service to switch to that account; the view then follows the connection's
 * notifications. The constructor runs OnAccountsChanged once, so Accounts holds a list from the
 * start.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Account;
using Common.Domain.CId.Linking;
using Common.Domain.Connection;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// The accounts linked to the user's CId, with the one the trading server's connection is
    /// logged in with as the current one. Picking another account switches the connection to it.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(LinkedAccountsSelectorViewModel))]
    public sealed class LinkedAccountsSelectorViewModel : ViewModel
    {
        #region Construction

        public LinkedAccountsSelectorViewModel(ILinkedAccountsRepository linkedAccountsRepository, IServerConnectionStatusProvider serverConnectionStatusProvider, ITraderAccountSwitchService traderAccountSwitchService)
        {
            _linkedAccountsRepository = linkedAccountsRepository;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _traderAccountSwitchService = traderAccountSwitchService;
            _linkedAccountsRepository.AccountsChanged += OnAccountsChanged;
            _serverConnectionStatusProvider.IsReadyChanged += OnCurrentAccountChanged;
            // Fills Accounts before any binding reads CurrentAccount, whose FirstOrDefault would
            // throw on a null list.
            OnAccountsChanged();
        }

        #endregion

        #region Properties

        public IReadOnlyList<LinkedAccountItemViewModel> Accounts { get; private set; }

        /// <summary>
        /// Null while the connection is logged in with none of the linked accounts.
        /// </summary>
        public LinkedAccountItemViewModel CurrentAccount
        {
            // Computed on every read and not stored. Example: with rows for logins 1001 and 1002
            // and the connection on 1002, this returns the row for 1002.
            get => Accounts.FirstOrDefault(account => account.TraderLogin == _serverConnectionStatusProvider.CurrentTraderAccount?.TraderLogin);
            set
            {
                // A null pick is ignored, and picking the row that is already current starts no
                // switch. The setter raises no change itself.
                if (value != null && value != CurrentAccount)
                {
                    _traderAccountSwitchService.SwitchTo(value.TraderLogin);
                }
            }
        }

        #endregion

        #region Methods

        private void OnAccountsChanged()
        {
            // New row objects are made on every change, so row instances from an earlier list are
            // not part of the new one.
            Accounts = _linkedAccountsRepository.Accounts.Select(account => new LinkedAccountItemViewModel(account.TraderLogin)).ToArray();
            RaisePropertyChanged(nameof(Accounts));
            // Raised again because the rows were replaced, even when the connection's account
            // stayed the same.
            OnCurrentAccountChanged();
        }

        private void OnCurrentAccountChanged()
        {
            RaisePropertyChanged(nameof(CurrentAccount));
        }

        #endregion

        #region Fields

        private readonly ILinkedAccountsRepository _linkedAccountsRepository;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly ITraderAccountSwitchService _traderAccountSwitchService;

        #endregion
    }
}
