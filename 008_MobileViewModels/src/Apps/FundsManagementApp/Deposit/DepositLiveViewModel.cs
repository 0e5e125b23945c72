/*
 * The view model of the deposit page. It wraps a URL value source, created by a factory from the
 * optional amount, in a thread-safe view model. Each change of the KYC status builds a new source
 * from the same amount, swaps it in, disposes the old one and raises a change so the view binds to
 * the new one. Dispose detaches the handler and disposes the current source.
 */
using Core.Container;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Kyc.Dialogs;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    /// <summary>
    /// The deposit page's address carries the profile's KYC status, so a new status reloads the
    /// page from a newly created address source.
    /// </summary>
    public class DepositLiveViewModel : ViewModel, IDepositLiveViewModel
    {
        #region Construction

        public DepositLiveViewModel(decimal? amount,
                                    IFactory<decimal?, IDepositsInitialUrlValueSource> depositsInitialUrlValueSourceFactory,
                                    IKycProfileStatusProvider kycProfileStatusProvider)
        {
            _amount = amount;
            _depositsInitialUrlValueSourceFactory = depositsInitialUrlValueSourceFactory;
            _kycProfileStatusProvider = kycProfileStatusProvider;
            // Created before the handler is attached, so OnKycStatusChanged always has a previous
            // view model to dispose.
            FundsManagementUrlViewModel = CreateUrlViewModel();
            // Removed in Dispose.
            _kycProfileStatusProvider.StatusChanged += OnKycStatusChanged;
        }

        #endregion

        #region IDepositLiveViewModel

        public IThreadSafeValueSourceViewModel<string> FundsManagementUrlViewModel { get; private set; }

        public string Title => MobileStrings.Deposit;

        public string AnalyticScreenId => "Deposit";

        public void Dispose()
        {
            _kycProfileStatusProvider.StatusChanged -= OnKycStatusChanged;
            FundsManagementUrlViewModel.Dispose();
        }

        #endregion

        #region Methods

        private IThreadSafeValueSourceViewModel<string> CreateUrlViewModel()
        {
            return new ThreadSafeValueSourceViewModel<string>(_depositsInitialUrlValueSourceFactory.Create(_amount));
        }

        private void OnKycStatusChanged()
        {
            var previous = FundsManagementUrlViewModel;
            // The new view model is assigned before the old one is disposed, so the property never
            // refers to a disposed object; the change is raised last, once the swap is complete.
            FundsManagementUrlViewModel = CreateUrlViewModel();
            previous.Dispose();
            RaisePropertyChanged(nameof(FundsManagementUrlViewModel));
        }

        #endregion

        #region Fields

        /// <summary>
        /// The same amount, which may be null, is passed to every source the factory rebuilds.
        /// </summary>
        private readonly decimal? _amount;
        private readonly IFactory<decimal?, IDepositsInitialUrlValueSource> _depositsInitialUrlValueSourceFactory;
        private readonly IKycProfileStatusProvider _kycProfileStatusProvider;

        #endregion
    }
}
