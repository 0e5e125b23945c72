/*
 * Test implementations of the services that the account, identity and funds-management view models
 * depend on. They either record what they were asked (Calls, Shown), raise their events when a
 * test calls a method (UpdateProfile, Change, Changed), or return fixed answers. Several derive
 * from TestReadyStatus, so a test can switch readiness on.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application.Events;
using Common.Domain.Connection;
using Common.Domain.GuiSettings;
using Common.Domain.Localization;
using Common.Domain.User;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.Tests.Domain;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.Menu.Items.Commands.Elronex;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.ManageAccount;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Kyc.Dialogs;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Tests.ViewModels.Accounts
{
    /// <summary>
    /// Stand-ins for what the server, the platform's screens and the device feed the view models.
    /// </summary>
    public sealed class TestCommand : IOpenMyElronexCommand, IDeleteAccountCommand
    {
        public event EventHandler CanExecuteChanged;
        /// <summary>
        /// Both CanExecute overloads return true and both Execute overloads do nothing, so tests
        /// can only check that this command is wired, not what it does.
        /// </summary>
        public bool CanExecute(object parameter) => true;
        public bool CanExecute() => true;
        public void Execute(object parameter) { }
        public void Execute() { }
        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        public void Dispose() { }
    }

    /// <summary>
    /// A navigatable screen with its own type, used to match or miss the type check that closes the
    /// top screen.
    /// </summary>
    public sealed class TestScreen : ViewModel, INavigatableViewModel
    {
        public void Dispose() { }
    }

    /// <summary>
    /// Every navigation call is appended to Calls in order, whatever its kind. Close does not
    /// change NavigatableViewModel, and BeforeNavigate is never raised.
    /// </summary>
    public sealed class TestNavigation : INavigationService, ITopViewModelService
    {
        public readonly List<object> Calls = new List<object>();
        public INavigatableViewModel NavigatableViewModel { get; set; }
        public Type TypeOfNavigatableViewModel => NavigatableViewModel?.GetType();
        public IViewModel UIThreadCurrentTabViewModel => null;
        public event Action BeforeNavigate;
        public void Navigate(IBackStackConfiguration backStackConfiguration) => Calls.Add(backStackConfiguration);
        public void Push(IViewModel viewModel) => Calls.Add(viewModel);
        public void Push(Type viewModelType) => Calls.Add(viewModelType);
        public void Close(INavigatableViewModel viewModel) => Calls.Add(viewModel);
    }

    public sealed class TestCulture : ICurrentCultureService
    {
        /// <summary>
        /// Public so a test can call ForEachListener to raise a culture change; the culture name
        /// stays en-US.
        /// </summary>
        public readonly Event<ICurrentCultureChangedListener> Changed = new Event<ICurrentCultureChangedListener>(ThreadKind.Main, true);
        public IEvent<ICurrentCultureChangedListener> CurrentCultureChangedEvent => Changed;
        public string GetCurrentCultureName() => "en-US";
    }

    /// <summary>
    /// Every field except Email has a default.
    /// </summary>
    public sealed record TestUser(string Email, long UserId = 0, string Name = null, bool IsEmailConfirmed = false) : IUser;

    public sealed class TestCIdConnection : TestReadyStatus, ICIdMainConnectionStatusProvider
    {
        public IUser LoggedInUser { get; set; }
        public event Action ProfileUpdated;
        /// <summary>
        /// A null delegate means no handler is left, which lets a test check that disposing a
        /// subscriber unsubscribed it.
        /// </summary>
        public bool HasProfileListeners => ProfileUpdated != null;
        /// <summary>
        /// Replaces the user first and then raises ProfileUpdated, so handlers read the new user.
        /// </summary>
        public void UpdateProfile(IUser user) { LoggedInUser = user; ProfileUpdated?.Invoke(); }
    }

    public sealed class TestKyc : IKycProfileStatusProvider
    {
        public event Action StatusChanged;
        /// <summary>
        /// Raises StatusChanged on the calling thread each time a test calls it.
        /// </summary>
        public void Change() => StatusChanged?.Invoke();
    }

    public sealed class TestDepositUrl : ValueSourcePerDependency<string>, IDepositsInitialUrlValueSource
    {
        private readonly decimal? _amount;
        public TestDepositUrl(decimal? amount) : base(ThreadKind.Main) => _amount = amount;
        /// <summary>
        /// The address embeds the amount, so 25 gives "deposit?amount=25" and a null amount leaves
        /// the query value empty.
        /// </summary>
        protected override string CalculateValue() => $"deposit?amount={_amount}";
    }

    public sealed class TestDialogs : IDialogService
    {
        /// <summary>
        /// Holds title, message and first button text for both message boxes and confirmations, in
        /// call order.
        /// </summary>
        public readonly List<(string, string, string)> Shown = new List<(string, string, string)>();

        public Task ShowMessageBoxAsync(string title, string message, string buttonText, IPublicCancellationToken cancellationToken)
        {
            Shown.Add((title, message, buttonText));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returned as a successful result by ShowConfirmationAsync; it is false unless the test
        /// sets it.
        /// </summary>
        public bool Answer;

        public Task<Result<bool>> ShowConfirmationAsync(string title, string message, string okButtonText, string cancelButtonText,
            IPublicCancellationToken cancellationToken)
        {
            Shown.Add((title, message, okButtonText));
            // Both methods return completed tasks, so awaiting callers continue without waiting.
            return Task.FromResult(Result<bool>.Success(Answer));
        }
    }

    public sealed class TestLiveSettings : TestReadyStatus, IGuiSettings<CreateLiveAccountSettingsSection>
    {
        /// <summary>
        /// Settable so a test can supply the section before switching readiness on.
        /// </summary>
        public CreateLiveAccountSettingsSection Section { get; set; }
    }

    public sealed class TestLivePages : OpenLiveAccountPageBase, IOpenLiveAccountPageService
    {
        /// <summary>
        /// Counts calls to ShowOpenLiveAccountPage.
        /// </summary>
        public int Shown;
        public TestLivePages(IGuiSettings<CreateLiveAccountSettingsSection> settings) : base(settings) { }
        public bool CreateAccountTabOpensWebPage => true;
        public void ShowOpenLiveAccountPage() => Shown++;
    }

    public sealed class TestDemoPages : TestReadyStatus, IOpenDemoAccountPageService
    {
        /// <summary>
        /// Fixed answers: demo account creation is allowed and never opens a web page.
        /// </summary>
        public bool CreateAccountTabOpensWebPage => false;
        public bool IsDemoAccountCreationAllowed => true;
        public void ShowOpenDemoAccountPage() { }
    }
}
