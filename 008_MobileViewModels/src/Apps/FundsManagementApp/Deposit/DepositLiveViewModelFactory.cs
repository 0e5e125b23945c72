/*
 * Builds deposit view models on demand. Each Create call returns a new DepositLiveViewModel
 * carrying the requested amount plus the URL value source factory and KYC status provider, which
 * are injected once into this scoped factory.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Kyc.Dialogs;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    [Export(InstanceKind.Scoped, "FundsManagement", typeof(IDepositLiveViewModelFactory))]
    public class DepositLiveViewModelFactory : IDepositLiveViewModelFactory
    {
        private readonly IFactory<decimal?, IDepositsInitialUrlValueSource> _depositsInitialUrlValueSourceFactory;
        private readonly IKycProfileStatusProvider _kycProfileStatusProvider;

        public DepositLiveViewModelFactory(IFactory<decimal?, IDepositsInitialUrlValueSource> depositsInitialUrlValueSourceFactory,
                                           IKycProfileStatusProvider kycProfileStatusProvider)
        {
            _depositsInitialUrlValueSourceFactory = depositsInitialUrlValueSourceFactory;
            _kycProfileStatusProvider = kycProfileStatusProvider;
        }

        /// <summary>
        /// A null amount is passed through unchanged, and the same two dependencies are shared by
        /// every model this instance creates.
        /// </summary>
        public IDepositLiveViewModel Create(decimal? amount)
        {
            return new DepositLiveViewModel(amount, _depositsInitialUrlValueSourceFactory, _kycProfileStatusProvider);
        }
    }
}
