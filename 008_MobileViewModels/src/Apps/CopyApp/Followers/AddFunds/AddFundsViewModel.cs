using System.Collections.Generic;
using Common.Domain.Copy.Accounts;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds
{
    /// <summary>
    /// Money added to a copy from one of the user's trading accounts: its balance is the funds
    /// available, its deposit currency's digits give the smallest amount. The amount is checked as
    /// it is entered.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Copy", typeof(IAddFundsViewModel))]
    public sealed class AddFundsViewModel : ViewModel, IAddFundsViewModel, IViewModelWithValidation
    {
        private readonly IAddFundsAmountValidator _validator;
        private decimal _amount;

        public AddFundsViewModel(CopyParentAccount account, IAddFundsAmountValidator validator)
        {
            _validator = validator;
            AvailableFunds = account.Balance;
            CurrencyDigitsViewModel = this.CreateCalculatedField(nameof(CurrencyDigitsViewModel), () => account.MoneyDigits);
        }

        public decimal Amount
        {
            get => _amount;
            set
            {
                _amount = value;
                Errors[nameof(Amount)] = _validator.Validate(this, nameof(Amount));
                RaisePropertyChanged(nameof(Amount));
                RaisePropertyChanged(nameof(Errors));
            }
        }

        public decimal? AvailableFunds { get; }

        public ICalculatedField<int> CurrencyDigitsViewModel { get; }

        public IDictionary<string, string> Errors { get; } = new Dictionary<string, string> { { nameof(Amount), null } };
    }
}
