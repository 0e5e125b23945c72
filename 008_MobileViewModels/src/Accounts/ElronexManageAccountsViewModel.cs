/*
 * Backs the manage-accounts screen with four commands and two flags that say whether creating a
 * demo or a live account opens a web page. The demo and live page services drive both the flags
 * and whether the open commands can run. When either service's readiness changes, the matching
 * flag is recomputed and its command's can-execute state is raised. Dispose removes the readiness
 * subscriptions and disposes all four commands. Until it is called, the services' events keep a
 * reference to this instance.
 */
using Common.Domain.Application.Ready;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Menu.Items.Commands.Elronex;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// Exported per dependency, so each resolution gives a new instance with its own service
    /// subscriptions.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ElronexManageAccountsViewModel))]
    public class ElronexManageAccountsViewModel : ViewModel, IElronexManageAccountsViewModel
    {
        private readonly ICalculatedField<bool> _isCreateDemoAccountOpensWebPageField;
        private readonly ICalculatedField<bool> _isCreateLiveAccountOpensWebPageField;
        private readonly IOpenDemoAccountPageService _openDemoAccountPageService;
        private readonly IOpenLiveAccountPageService _openLiveAccountPageService;

        public ElronexManageAccountsViewModel(IOpenLiveAccountPageService openLiveAccountPageService, 
            IOpenDemoAccountPageService openDemoAccountPageService, 
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IFactory<IOpenMyElronexCommand> openMyElronexCommandFactory, 
            INavigationCommandFactory navigationCommandFactory)
        {
            _openLiveAccountPageService = openLiveAccountPageService;
            _openDemoAccountPageService = openDemoAccountPageService;
            OpenMyElronexCommand = openMyElronexCommandFactory.Create();
            OpenTradingAccountsCommand = navigationCommandFactory.Create(typeof(TradingAccountsViewModel));
            // CanOpenLiveAccount reads the live service's current state; the readiness handler
            // raises CanExecuteChanged so bound controls query it again.
            OpenLiveAccountCommand = mobileRelayCommandFactory.Create(OpenLiveAccount, CanOpenLiveAccount, true);
            OpenDemoAccountCommand = mobileRelayCommandFactory.Create(OpenDemoAccount, CanOpenDemoAccount, true);
            // Each calculated field reads its service through the lambda under the given property
            // name; the readiness handlers call Refresh so the value is read again once the
            // service's state has changed.
            _isCreateDemoAccountOpensWebPageField = CalculatedFields.CreateCalculatedField(this,
                nameof(IsCreateDemoAccountOpensWebPage),
                () => _openDemoAccountPageService.CreateAccountTabOpensWebPage);
            _isCreateLiveAccountOpensWebPageField = CalculatedFields.CreateCalculatedField(this,
                nameof(IsCreateLiveAccountOpensWebPage),
                () => _openLiveAccountPageService.CreateAccountTabOpensWebPage);

            // These subscriptions are what keep the flags and command states in step with the
            // services; Dispose removes them.
            _openDemoAccountPageService.IsReadyChanged += OnOpenDemoAccountPageServiceReadyChanged;
            _openLiveAccountPageService.IsReadyChanged += OnOpenLiveAccountPageServiceReadyChanged;
        }

        /// <inheritdoc />
        public IOpenMyElronexCommand OpenMyElronexCommand { get; }

        /// <inheritdoc />
        public INavigationCommand OpenTradingAccountsCommand { get; }

        /// <inheritdoc />
        public IMobileCommand OpenDemoAccountCommand { get; }

        /// <inheritdoc />
        public IMobileCommand OpenLiveAccountCommand { get; }

        /// <inheritdoc />
        public bool IsCreateDemoAccountOpensWebPage => _isCreateDemoAccountOpensWebPageField.Value;

        /// <inheritdoc />
        public bool IsCreateLiveAccountOpensWebPage => _isCreateLiveAccountOpensWebPageField.Value;

        /// <inheritdoc />
        public string Title => MobileStrings.ManageAccounts;

        /// <inheritdoc />
        public string AnalyticScreenId => "ManageAccounts";

        private void OnOpenDemoAccountPageServiceReadyChanged()
        {
            // Both the web-page flag and the command's enabled state depend on the demo service,
            // so both are updated on every readiness change.
            _isCreateDemoAccountOpensWebPageField.Refresh();
            OpenDemoAccountCommand.RaiseCanExecuteChanged();
        }

        private void OnOpenLiveAccountPageServiceReadyChanged()
        {
            _isCreateLiveAccountOpensWebPageField.Refresh();
            OpenLiveAccountCommand.RaiseCanExecuteChanged();
        }

        private bool CanOpenDemoAccount()
        {
            // Both conditions must hold: a service that is not ready disables the command even
            // when demo account creation is allowed.
            return _openDemoAccountPageService.IsReady && _openDemoAccountPageService.IsDemoAccountCreationAllowed;
        }

        private void OpenDemoAccount()
        {
            _openDemoAccountPageService.ShowOpenDemoAccountPage();
        }

        private bool CanOpenLiveAccount()
        {
            // Same rule as for demo accounts: the live service must be ready and must allow live
            // account creation.
            return _openLiveAccountPageService.IsReady && _openLiveAccountPageService.IsLiveAccountCreationAllowed;
        }

        private void OpenLiveAccount()
        {
            _openLiveAccountPageService.ShowOpenLiveAccountPage();
        }

        /// <summary>
        /// Handlers are removed first, so no readiness event can reach a command after it is
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            _openDemoAccountPageService.IsReadyChanged -= OnOpenDemoAccountPageServiceReadyChanged;
            _openLiveAccountPageService.IsReadyChanged -= OnOpenLiveAccountPageServiceReadyChanged;
            // The My Elronex command was created here through its factory, so this instance
            // disposes it along with the other three commands.
            OpenMyElronexCommand.Dispose();
            OpenTradingAccountsCommand.Dispose();
            OpenDemoAccountCommand.Dispose();
            OpenLiveAccountCommand.Dispose();
        }
    }
}
