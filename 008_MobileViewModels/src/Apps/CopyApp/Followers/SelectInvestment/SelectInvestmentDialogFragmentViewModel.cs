/*
 * Builds one row per investment from the copy-accounts service at construction, and the list is
 * not rebuilt afterwards. Tapping a row awaits the opener's select function for that investment
 * and only then closes the dialog through the navigation service. Cancel closes the dialog without
 * selecting. Dispose releases the cancel command and every row's command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Copy.Accounts;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment
{
    /// <summary>
    /// Lists the investments the copy-trading server lists; a picked one is handed to the opener,
    /// and the dialog closes once the opener is done with it.
    /// </summary>
    public sealed class SelectInvestmentDialogFragmentViewModel : ViewModel, ISelectInvestmentDialogFragmentViewModel
    {
        #region Fields

        private readonly INavigationService _navigationService;
        private readonly Func<CopyInvestment, Task> _select;

        #endregion

        #region Constructors

        public SelectInvestmentDialogFragmentViewModel(INavigationService navigationService, ICopyAccountsService copyAccountsService, IMoneyFormatter moneyFormatter, Func<CopyInvestment, Task> select)
        {
            _navigationService = navigationService;
            _select = select;
            // Each row's pick closure captures its own investment, so tapping the third row passes
            // the third investment to SelectAsync.
            Brokers = copyAccountsService.Investments
                .Select(investment => new SelectInvestmentAccountViewModel(
                    new ParentAccountSelectorItemViewModel(investment.ParentAccount, moneyFormatter),
                    investment.CopyTradingAccountLogin,
                    () => SelectAsync(investment)))
                .ToList();
            CancelCommand = new MobileRelayCommand(() => _navigationService.Close(this), null, true);
        }

        #endregion

        #region Properties

        public string AnalyticScreenId => nameof(SelectInvestmentDialogFragmentViewModel);

        public IReadOnlyList<ISelectInvestmentAccountViewModel> Brokers { get; }

        public IMobileCommand CancelCommand { get; }

        #endregion

        #region Methods

        private async Task SelectAsync(CopyInvestment investment)
        {
            // If the select function throws, Close is skipped and the dialog stays open.
            await _select(investment);
            _navigationService.Close(this);
        }

        public void Dispose()
        {
            CancelCommand.Dispose();
            // The cast holds because every row is built above as a
            // SelectInvestmentAccountViewModel, which implements IDisposable.
            foreach (var broker in Brokers.Cast<IDisposable>())
            {
                broker.Dispose();
            }
        }

        #endregion
    }
}
