using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.Linking;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// The page listing the user's trading accounts; navigation opens it by this type. It lists the
    /// accounts linked to the user's CId and follows their changes until disposed.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(TradingAccountsViewModel))]
    public class TradingAccountsViewModel : ViewModel, INavigatableViewModel
    {
        #region Fields

        private readonly ILinkedAccountsRepository _linkedAccountsRepository;

        #endregion

        #region Construction

        public TradingAccountsViewModel(ILinkedAccountsRepository linkedAccountsRepository)
        {
            _linkedAccountsRepository = linkedAccountsRepository;
            _linkedAccountsRepository.AccountsChanged += OnAccountsChanged;
            OnAccountsChanged();
        }

        #endregion

        #region Properties

        public IReadOnlyList<LinkedAccountItemViewModel> Accounts { get; private set; }

        #endregion

        #region Methods

        private void OnAccountsChanged()
        {
            Accounts = _linkedAccountsRepository.Accounts.Select(account => new LinkedAccountItemViewModel(account.TraderLogin)).ToArray();
            RaisePropertyChanged(nameof(Accounts));
        }

        public void Dispose()
        {
            _linkedAccountsRepository.AccountsChanged -= OnAccountsChanged;
        }

        #endregion
    }
}
