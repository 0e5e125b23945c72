/*
 * One account row in the copy account selector: its title is the trader login, its live flag comes
 * from the account, and its details line joins the balance and the deposit currency.
 */
using System.Globalization;
using Common.Domain.Copy.Accounts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
    /// <inheritdoc cref="IParentAccountSelectorItemViewModel" />
    public sealed class ParentAccountSelectorItemViewModel : ViewModel, IParentAccountSelectorItemViewModel
    {
        public ParentAccountSelectorItemViewModel(CopyParentAccount account, IMoneyFormatter moneyFormatter)
        {
            Account = account;
            // Details are formatted once, here: the balance at the account's own money digits,
            // then a space and the currency, so a later balance change shows only in a newly built
            // item.
            Details = $"{moneyFormatter.FormatWithPrecision(account.Balance, account.MoneyDigits)} {account.DepositCurrency}";
        }

        public CopyParentAccount Account { get; }

        public string Title => Account.TraderLogin.ToString(CultureInfo.InvariantCulture);

        public bool IsLive => Account.IsLive;

        public string Details { get; }
    }
}
