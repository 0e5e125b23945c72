using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// The header of the main menu: the user's CId, the linked account the app trades with, and
    /// the ways to other accounts.
    /// </summary>
    public interface INavigationHeaderViewModel : IViewModel
    {
        LinkedAccountsSelectorViewModel LinkedAccountsSelectorViewModel { get; }

        CurrentCIdDetailsViewModel CurrentCIdDetailsViewModel { get; }

        /// <summary>
        /// Opens the troubleshooting page; the logo is its way in.
        /// </summary>
        IMobileCommand TroubleshootingClickCommand { get; }

        /// <summary>
        /// Opens the page where a live account is opened; enabled once that page is ready and allowed.
        /// </summary>
        IMobileCommand OpenAccountCommand { get; }

        IMobileCommand ShowManageAccountsCommand { get; }
    }
}
