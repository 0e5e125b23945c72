using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
    /// <summary>
    /// Picks the account a strategy is copied with: the user's accounts under their brokers.
    /// </summary>
    public interface IAccountSelectorViewModel : IViewModel
    {
        IReadOnlyList<ICopyAccountSelectorItemViewModel> AccountSelectorItems { get; }

        /// <summary>
        /// The picked account; only an account row can be picked.
        /// </summary>
        ICopyAccountSelectorItemViewModel SelectedAccount { get; set; }

        IMobileCommand InfoTooltipCommand { get; }

        string BrokerTitle { get; }

        string BrokerDetails { get; }

        /// <summary>
        /// Whether there is any account to pick.
        /// </summary>
        bool IsVisible { get; }
    }
}
