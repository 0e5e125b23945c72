using Common.Domain.Copy.Accounts;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
    /// <summary>
    /// An account that money for copying can come from.
    /// </summary>
    public interface IParentAccountSelectorItemViewModel : ICopyAccountSelectorItemViewModel
    {
        CopyParentAccount Account { get; }

        bool IsLive { get; }

        /// <summary>
        /// The account's balance in its deposit currency.
        /// </summary>
        string Details { get; }
    }
}
