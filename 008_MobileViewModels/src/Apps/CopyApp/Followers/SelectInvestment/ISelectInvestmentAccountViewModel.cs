using Core.Binding.Core;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SelectInvestment
{
    /// <summary>
    /// An investment to pick: its copy-trading account and the account it is opened from.
    /// </summary>
    public interface ISelectInvestmentAccountViewModel
    {
        IParentAccountSelectorItemViewModel AccountViewModel { get; }

        string CopyTradingAccountText { get; }

        /// <summary>
        /// Picks the investment.
        /// </summary>
        IMobileCommand ClickCommand { get; }
    }
}
