using Core.Binding.Core;
using Mobile.ViewModels.Apps.Menu.Items.Commands.Elronex;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// Page offering account actions: demo and live account creation, the broker's website and the
    /// trading accounts list. In the implementation shown, the demo and live commands stay disabled
    /// until their services are ready and creation is allowed.
    /// </summary>
    public interface IElronexManageAccountsViewModel : INavigatableViewModel,
        ITitleProvider,
        IAnalyticIdProvider,
        IPageViewModelShownInCurrentApp
    {
        /// <summary>
        ///     Open demo account creation page.
        /// </summary>
        IMobileCommand OpenDemoAccountCommand { get; }

        /// <summary>
        ///     Open live account creation page.
        /// </summary>
        IMobileCommand OpenLiveAccountCommand { get; }

        /// <summary>
        ///     Open the broker's website.
        /// </summary>
        IOpenMyElronexCommand OpenMyElronexCommand { get; }

        /// <summary>
        ///     Open the account trading page.
        /// </summary>
        INavigationCommand OpenTradingAccountsCommand { get; }

        /// <summary>
        ///     The property shows should use the website for account opening or mobile technological resource.
        /// </summary>
        bool IsCreateDemoAccountOpensWebPage { get; }

        /// <summary>
        ///     The property shows should use the website for account opening or mobile technological resource.
        /// </summary>
        bool IsCreateLiveAccountOpensWebPage { get; }
    }
}
