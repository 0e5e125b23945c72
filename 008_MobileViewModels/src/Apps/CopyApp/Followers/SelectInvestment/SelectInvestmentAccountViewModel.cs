/*
 * One row of the investment picker: the parent account's item, a line naming the copy-trading
 * account login, and a command that runs the given pick function.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment
{
    /// <inheritdoc cref="ISelectInvestmentAccountViewModel" />
    public sealed class SelectInvestmentAccountViewModel : ViewModel, ISelectInvestmentAccountViewModel, IDisposable
    {
        public SelectInvestmentAccountViewModel(IParentAccountSelectorItemViewModel accountViewModel, long copyTradingAccountLogin, Func<Task> pick)
        {
            AccountViewModel = accountViewModel;
            // The invariant culture keeps the login as plain digits with no group separators
            // whatever the device locale, so 1234567 shows as 1234567.
            CopyTradingAccountText = string.Format(MobileStrings.SelectInvestment_CopyTradingAccount_0_, copyTradingAccountLogin.ToString(CultureInfo.InvariantCulture));
            ClickCommand = new MobileAsyncCommand(pick);
        }

        public IParentAccountSelectorItemViewModel AccountViewModel { get; }

        public string CopyTradingAccountText { get; }

        public IMobileCommand ClickCommand { get; }

        public void Dispose()
        {
            // Disposing the row disposes its command; the dialog that owns the rows calls this.
            ClickCommand.Dispose();
        }
    }
}
