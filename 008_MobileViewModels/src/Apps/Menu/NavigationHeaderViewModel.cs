/*
 * The main menu's header: it holds the injected account selector and CId details, and it builds
 * three commands. One navigates to the manage-accounts page, one shows troubleshooting, and one
 * opens the live-account page. The last is enabled only while the service is ready and allows
 * creating live accounts, and it is checked again whenever the service's readiness changes.
 */
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.CreateAccount.Live;

namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// The main menu's header: the CId details, the linked-account switcher, and the commands to
    /// manage accounts, open a live account and reach troubleshooting.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(INavigationHeaderViewModel))]
    public sealed class NavigationHeaderViewModel : ViewModel, INavigationHeaderViewModel
    {
        #region Construction

        public NavigationHeaderViewModel(LinkedAccountsSelectorViewModel linkedAccountsSelectorViewModel,
            CurrentCIdDetailsViewModel currentCIdDetailsViewModel,
            INavigationCommandFactory navigationCommandFactory,
            IOpenLiveAccountPageService openLiveAccountPageService,
            ITroubleshootingService troubleshootingService)
        {
            LinkedAccountsSelectorViewModel = linkedAccountsSelectorViewModel;
            CurrentCIdDetailsViewModel = currentCIdDetailsViewModel;
            // The factory builds a command that navigates to the page of the given view model
            // type.
            ShowManageAccountsCommand = navigationCommandFactory.Create(typeof(ElronexManageAccountsViewModel));
            // Always enabled.
            TroubleshootingClickCommand = new MobileRelayCommand(troubleshootingService.ShowTroubleshooting, null, true);
            OpenAccountCommand = new MobileRelayCommand(openLiveAccountPageService.ShowOpenLiveAccountPage,
                () => openLiveAccountPageService.IsReady && openLiveAccountPageService.IsLiveAccountCreationAllowed, true);
            // Each readiness change makes the view ask CanExecute again.
            openLiveAccountPageService.IsReadyChanged += OpenAccountCommand.RaiseCanExecuteChanged;
        }

        #endregion

        #region Properties

        public LinkedAccountsSelectorViewModel LinkedAccountsSelectorViewModel { get; }

        public CurrentCIdDetailsViewModel CurrentCIdDetailsViewModel { get; }

        public IMobileCommand TroubleshootingClickCommand { get; }

        public IMobileCommand OpenAccountCommand { get; }

        public IMobileCommand ShowManageAccountsCommand { get; }

        #endregion
    }
}
