/*
 * Tests of the account, identity and funds-management view models. Each test builds a fresh
 * container from the app assembly's exports and adds its own test instances after them.
 * Funds-management types come from a child scope that adds the exports tagged FundsManagement.
 * Each test triggers an outside change through a test double and checks the view model's
 * property-change notifications, navigation calls or shown dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Connection;
using Common.Domain.Localization;
using Core.Container;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.FundsManagementApp.Notification;
using Mobile.ViewModels.Apps.Menu.Items.Commands.Elronex;
using Mobile.ViewModels.Apps.Menu.Items.ProfileManagement;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Commands.ManageAccount;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Kyc.Dialogs;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Xunit;

namespace Mobile.Tests.ViewModels.Accounts
{
    /// <summary>
    /// Account, identity and funds-management view models, resolved from the app's exports.
    /// </summary>
    public class AccountsTests
    {
        /// <summary>
        /// The assembly whose exports every container is built from.
        /// </summary>
        private static readonly System.Reflection.Assembly _app = typeof(ElronexManageAccountsViewModel).Assembly;

        /// <summary>
        /// register runs after RegisterExports, so a test's registration follows the exported one
        /// for the same service; the tests rely on this to get their own instances back.
        /// </summary>
        private static IResolver Build(Action<ContainerBuilder> register)
        {
            var builder = new ContainerBuilder();
            builder.RegisterExports(_app);
            register(builder);
            return builder.Build();
        }

        /// <summary>
        /// The using declarations in the tests dispose the child scope before the root container.
        /// </summary>
        private static IResolver FundsManagement(IResolver root) => root.BeginLifetimeScope(scope => scope.RegisterExports(_app, "FundsManagement"));

        [Fact]
        public void DeleteAccountItemIsADangerousTrashBinEntryWhoseTitleFollowsTheCulture()
        {
            var culture = new TestCulture();
            var command = new TestCommand();
            using var resolver = Build(b =>
            {
                b.RegisterInstance(culture).As<ICurrentCultureService>();
                b.RegisterInstance(command).As<IDeleteAccountCommand>();
            });
            var item = resolver.Resolve<IDeleteAccountMenuItemViewModel>();
            var raised = new List<string>();
            item.PropertyChanged += (_, e) => raised.Add(e.PropertyName);

            // Raises a culture change to every listener, as the culture service would.
            culture.Changed.ForEachListener(l => l.OnCurrentCultureChanged());

            Assert.Equal(("Delete account", MenuIconType.TrashBin, true, true), (item.Title, item.MenuIconType, item.IsDangerousAction, item.IsVisible));
            Assert.Same(command, item.Command);
            // Exactly one notification, for Title, follows the culture change.
            Assert.Equal(new[] { nameof(item.Title) }, raised);
        }

        [Fact]
        public void EmailFollowsProfileUpdatesUntilDisposed()
        {
            var connection = new TestCIdConnection { LoggedInUser = new TestUser("first@example.org") };
            using var resolver = Build(b => b.RegisterInstance(connection).As<ICIdMainConnectionStatusProvider>());
            var source = resolver.Resolve<ICIdEmailValueSourceFactory>().Create();
            var changes = 0;
            source.ValueChanged += () => changes++;

            Assert.Equal("first@example.org", source.Value);
            // Two updates to the same null user raise only one ValueChanged, so the source reports
            // changes of the email value, not every profile update.
            connection.UpdateProfile(null);
            connection.UpdateProfile(null);

            Assert.Null(source.Value);
            Assert.Equal(1, changes);
            // Disposing the source must drop its profile subscription.
            source.Dispose();
            Assert.False(connection.HasProfileListeners);
        }

        [Fact]
        public void ClosesTheTopScreenOnlyWhenItIsOfTheExpectedType()
        {
            var navigation = new TestNavigation { NavigatableViewModel = new TestScreen() };
            using var resolver = Build(b => b.RegisterInstance(navigation).As<INavigationService>().As<ITopViewModelService>());
            var service = resolver.Resolve<ICloseTopViewModelService>();

            // The top screen is a TestScreen, so asking to close another type records no call.
            service.CloseTopViewModel(typeof(TradingAccountsViewModel));
            Assert.Empty(navigation.Calls);
            // A type match closes the top screen itself, recorded as its single Close call.
            service.CloseTopViewModel(typeof(TestScreen));
            Assert.Same(navigation.NavigatableViewModel, navigation.Calls.Single());
        }

        [Fact]
        public void LiveAccountCommandWaitsForTheCreationSettingsAndTradingAccountsOpenByType()
        {
            var settings = new TestLiveSettings();
            var live = new TestLivePages(settings);
            var navigation = new TestNavigation();
            using var resolver = Build(b =>
            {
                b.RegisterInstance(live).As<IOpenLiveAccountPageService>();
                b.RegisterInstance(new TestDemoPages()).As<IOpenDemoAccountPageService>();
                b.RegisterInstance(navigation).As<INavigationService>();
                // Each resolve of the command gets a new TestCommand.
                b.RegisterInstancePerDependency<TestCommand, IOpenMyElronexCommand>();
            });
            var page = resolver.Resolve<ElronexManageAccountsViewModel>();
            var canExecuteChanges = 0;
            page.OpenLiveAccountCommand.CanExecuteChanged += (_, _) => canExecuteChanges++;

            // Not ready: the missing section is not read.
            Assert.False(page.OpenLiveAccountCommand.CanExecute());
            // The section is set before readiness, so the command never reads a missing section.
            settings.Section = new CreateLiveAccountSettingsSection { AllowCreationOfAdditionalLiveAccounts = true };
            settings.IsReady = true;
            page.OpenLiveAccountCommand.Execute();
            page.OpenTradingAccountsCommand.Execute();

            // Switching readiness on raised CanExecuteChanged exactly once.
            Assert.Equal(1, canExecuteChanges);
            Assert.Equal(1, live.Shown);
            // Trading accounts are pushed by type, not as an instance.
            Assert.Equal(typeof(TradingAccountsViewModel), navigation.Calls.Single());
            // CanExecute rereads the section each time, so clearing the flag turns it false
            // without a notification.
            settings.Section.AllowCreationOfAdditionalLiveAccounts = false;
            Assert.False(page.OpenLiveAccountCommand.CanExecute());
        }

        [Fact]
        public void DepositPageReloadsItsAddressWhenTheKycStatusChanges()
        {
            var kyc = new TestKyc();
            using var root = Build(b =>
            {
                b.RegisterInstance(kyc).As<IKycProfileStatusProvider>();
                b.RegisterInstancePerDependency<TestDepositUrl, IDepositsInitialUrlValueSource>();
            });
            using var scope = FundsManagement(root);
            // The deposit is created for an amount of 25, which TestDepositUrl puts into its
            // address.
            using var deposit = scope.Resolve<IDepositLiveViewModelFactory>().Create(25m);
            var first = deposit.FundsManagementUrlViewModel;
            var raised = new List<string>();
            deposit.PropertyChanged += (_, e) => raised.Add(e.PropertyName);

            // A KYC status change makes the deposit create a new address view model.
            kyc.Change();

            Assert.Equal("deposit?amount=25", first.Value);
            // The old address view model is replaced, not reused. The new one has the same
            // address, and only FundsManagementUrlViewModel is notified.
            Assert.NotSame(first, deposit.FundsManagementUrlViewModel);
            Assert.Equal("deposit?amount=25", deposit.FundsManagementUrlViewModel.Value);
            Assert.Equal(new[] { nameof(deposit.FundsManagementUrlViewModel) }, raised);
        }

        [Fact]
        public async Task FailedWithdrawalShowsTheErrorDescription()
        {
            var dialogs = new TestDialogs();
            using var root = Build(b => b.RegisterInstance(dialogs).As<IDialogService>());
            using var scope = FundsManagement(root);

            // The failure's text is appended to the fixed message, so "limit reached" yields "The
            // withdrawal failed: limit reached".
            await scope.Resolve<IFundsManagementWithdrawalNotificationService>().ShowFailNotification(new Error("limit reached"));

            Assert.Equal(("Error", "The withdrawal failed: limit reached", "OK"), dialogs.Shown.Single());
        }
    }
}
