/*
 * All five commands go through Send, which runs on the main thread. Send disposes any previous
 * connection, opens a new one and sends a single request once the session id arrives. The answer
 * goes to a callback: OnSignedIn for sign-in and account creation, a message box for a password
 * reset. _connection always holds the newest connection, a disconnect is reported only for that
 * one, and Dispose closes it on the main thread. OnSignedIn clears the field before handing the
 * connection on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Google.Protobuf;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Infrastructure.Server.Connections.CId;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.CId.Solsato
{
    /// <summary>
    /// An empty field gets the form's own message under its name. Filled fields are sent in the
    /// CId request once the connection is ready; a connection that fails, or a refused request,
    /// leaves its message under <see cref="EmailOrCtid"/>. A sign-in (with the password, a new
    /// account, Google or Facebook) keeps its tokens, hands its link over as the main CId link and
    /// opens the app.
    /// </summary>
    [Export(InstanceKind.InstancePerDependency, typeof(ISolsatoCIdLoginViewModel))]
    public sealed class SolsatoCIdLoginViewModel : ViewModel, ISolsatoCIdLoginViewModel
    {
        #region Fields

        private readonly IFactory<IWebViewSignInConnection> _connectionFactory;
        private readonly IDialogService _dialogService;
        private readonly ICIdLoginPersistenceManager _loginPersistenceManager;
        private readonly ICIdMainConnection _mainConnection;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly Lazy<IApplicationStartupHandler> _startupHandler;
        /// <summary>
        /// The connection of the latest request; null before the first send and after sign-in or
        /// Dispose.
        /// </summary>
        private IWebViewSignInConnection _connection;
        private string _emailOrCtid;
        private bool _isKeepMeLoggedInSelected;
        private string _password;

        #endregion

        #region Constructors

        public SolsatoCIdLoginViewModel(IFactory<IWebViewSignInConnection> connectionFactory, IMainThreadDispatcher mainThreadDispatcher,
            ICIdMainConnection mainConnection, ICIdLoginPersistenceManager loginPersistenceManager, Lazy<IApplicationStartupHandler> startupHandler,
            Lazy<IGoogleTokenProvider> googleTokenProvider, Lazy<IFacebookTokenProvider> facebookTokenProvider, IDialogService dialogService)
        {
            _connectionFactory = connectionFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _mainConnection = mainConnection;
            _loginPersistenceManager = loginPersistenceManager;
            _startupHandler = startupHandler;
            _dialogService = dialogService;
            // Every command can always run. The checks happen inside the handlers through
            // AreFilled, which shows messages instead of disabling the buttons.
            LoginCommand = new MobileRelayCommand(Login, () => true, true);
            ShowHubCreateAccountViewCommand = new MobileRelayCommand(CreateAccount, () => true, true);
            // The token providers are Lazy, so each provider is created only on the first Google
            // or Facebook tap.
            LoginWithGoogleCommand = new MobileRelayCommand(() => SignInWith(() => googleTokenProvider.Value.RequestToken(), token => new ProtoCHAuthCtidGoogleReq { IdToken = token }), () => true, true);
            LoginWithFacebookCommand = new MobileRelayCommand(() => SignInWith(() => facebookTokenProvider.Value.RequestToken(), token => new ProtoCHAuthCtidFacebookReq { AccessToken = token }), () => true, true);
            ForgotPasswordCommand = new MobileRelayCommand(ResetPassword, () => true, true);
        }

        #endregion

        #region Properties

        public string EmailOrCtid
        {
            get => _emailOrCtid;
            set => SetProperty(ref _emailOrCtid, value);
        }

        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        public bool IsKeepMeLoggedInSelected
        {
            get => _isKeepMeLoggedInSelected;
            set => SetProperty(ref _isKeepMeLoggedInSelected, value);
        }

        /// <summary>
        /// Holds each field's message, null while the field has none.
        /// </summary>
        public IDictionary<string, string> Errors { get; } = new Dictionary<string, string> { { nameof(EmailOrCtid), null }, { nameof(Password), null } };

        public IMobileCommand LoginCommand { get; }

        public IMobileCommand ShowHubCreateAccountViewCommand { get; }

        public IMobileCommand LoginWithGoogleCommand { get; }

        public IMobileCommand LoginWithFacebookCommand { get; }

        public IMobileCommand ForgotPasswordCommand { get; }

        #endregion

        #region Public Methods

        public void Dispose()
        {
            var connection = _connection;
            // The field is cleared before the dispatch, so the queued disposal is the only owner
            // and a later Send finds nothing to dispose.
            _connection = null;
            if (connection != null)
            {
                _mainThreadDispatcher.ExecuteAsync(connection.Dispose);
            }
        }

        #endregion

        #region Private Methods

        private void Login()
        {
            if (AreFilled(nameof(EmailOrCtid), nameof(Password)))
            {
                // The login is trimmed but the password is sent as typed, spaces included; account
                // creation does the same.
                Send(new ProtoCHAuthCtidReq { Login = EmailOrCtid.Trim(), Password = Password }, OnSignedIn);
            }
        }

        private void CreateAccount()
        {
            if (AreFilled(nameof(EmailOrCtid), nameof(Password)))
            {
                Send(new ProtoCHCreateCtidReq { Email = EmailOrCtid.Trim(), Password = Password }, OnSignedIn);
            }
        }

        private void ResetPassword()
        {
            if (AreFilled(nameof(EmailOrCtid)))
            {
                var email = EmailOrCtid.Trim();
                // The reset answer is not read; a success only shows the message box naming the
                // trimmed address.
                Send(new ProtoCIDResetCtidPasswordReq { Email = email }, (_, _) =>
                    _dialogService.ShowMessageBoxAsync(MobileStrings.ForgotPassword, string.Format(MobileStrings.CTID_PasswordResetEmailSentTo_0, email), MobileStrings.OK, PublicCancellationToken.None));
            }
        }

        /// <summary>
        /// The device's sign-in gives no token when the user cancels it; nothing is sent then.
        /// </summary>
        private async void SignInWith(Func<Task<RequestExternalTokenResult>> requestToken, Func<string, IMessage> createRequest)
        {
            var result = await requestToken();
            if (result.Token != null)
            {
                Send(createRequest(result.Token), OnSignedIn);
            }
        }

        /// <summary>
        /// Clears the messages and gives each empty field of the names its own.
        /// </summary>
        private bool AreFilled(params string[] names)
        {
            // Both messages are cleared even when only one name is checked, so a password reset
            // also clears an old password message.
            Errors[nameof(EmailOrCtid)] = null;
            Errors[nameof(Password)] = null;
            // EmailOrCtid counts as empty when null, empty or only white space. The password
            // counts as empty only when null or without characters, so a password made of spaces
            // passes.
            if (names.Contains(nameof(EmailOrCtid)) && string.IsNullOrWhiteSpace(EmailOrCtid))
            {
                Errors[nameof(EmailOrCtid)] = MobileStrings.CTID_FieldIsRequired;
            }

            if (names.Contains(nameof(Password)) && string.IsNullOrEmpty(Password))
            {
                Errors[nameof(Password)] = MobileStrings.CTID_FieldIsRequired;
            }

            RaisePropertyChanged(nameof(Errors));
            // The result is false as soon as any message is set. For example, a blank password
            // with a filled EmailOrCtid gives one message and false.
            return Errors.Values.All(error => error == null);
        }

        /// <summary>
        /// Sends the request on a new connection once it is ready, on the main thread, where the
        /// connection lives.
        /// </summary>
        private void Send(IMessage request, Action<IWebViewSignInConnection, object> onAnswer)
        {
            _mainThreadDispatcher.ExecuteAsync(() =>
            {
                // A new send disposes the previous connection first. Once the new one is stored,
                // disconnects from the old one fail the _connection check below and show nothing.
                _connection?.Dispose();
                var connection = _connection = _connectionFactory.Create();
                // The request goes out only after the session id arrives. The answer handler uses
                // the captured local connection, not the field, so OnSignedIn gets the link that
                // carried the request.
                connection.ConnectedAndReceivedSessionId += _ => connection.SendRequestAsPromise(request)
                    .OnSuccess(result => onAnswer(connection, result.Response))
                    .OnFailure(result => ShowError(result.Response != null ? result.Error.Description : MobileStrings.CTID_UnableToConnect));
                connection.Disconnected += reason =>
                {
                    // Disconnects caused by the user, and those of a replaced or handed-over
                    // connection, are not reported.
                    if (reason != DisconnectReason.UserAction && _connection == connection)
                    {
                        ShowError(MobileStrings.CTID_UnableToConnect);
                    }
                };
                connection.Connect();
            });
        }

        /// <summary>
        /// The link is the main CId link's from now on, so the form no longer closes it.
        /// </summary>
        private void OnSignedIn(IWebViewSignInConnection connection, object response)
        {
            // The cast relies on every request sent with this callback answering with an
            // ICIdSignInResponse.
            var signIn = (ICIdSignInResponse)response;
            // Cleared before the handover, so Dispose and the next Send leave the main link open.
            _connection = null;
            // The keep-me-logged-in choice is read when the answer arrives, not when the request
            // was sent.
            _loginPersistenceManager.OnAuthenticated(new TokenAuthenticationArgs
            {
                AuthToken = signIn.AuthToken,
                ReconnectToken = signIn.ReconnectToken,
                IsAutoLoginNeededOnNextStart = IsKeepMeLoggedInSelected
            });
            _mainConnection.SignIn(connection, signIn.Profile);
            // Navigation comes last, after the tokens are stored and the main connection holds the
            // link.
            _startupHandler.Value.NavigateAfterSignIn();
        }

        private void ShowError(string message)
        {
            // Connection errors use the EmailOrCtid slot and replace whatever message it held.
            Errors[nameof(EmailOrCtid)] = message;
            RaisePropertyChanged(nameof(Errors));
        }

        #endregion
    }
}
