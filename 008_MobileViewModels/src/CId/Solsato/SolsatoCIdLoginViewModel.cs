using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Server.Connections.CId;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.CId.Solsato
{
    /// <summary>
    /// An empty field gets the form's own message under its name. Filled fields are sent in the
    /// CId sign-in request once the connection is ready; a connection that fails, or a refused
    /// request, leaves its message under <see cref="EmailOrCtid"/>. The account-creation, social
    /// and password-reset services are not in this build, so those commands stay disabled.
    /// </summary>
    [Export(InstanceKind.InstancePerDependency, typeof(ISolsatoCIdLoginViewModel))]
    public sealed class SolsatoCIdLoginViewModel : ViewModel, ISolsatoCIdLoginViewModel
    {
        #region Fields

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SolsatoCIdLoginViewModel));

        private readonly IFactory<IWebViewSignInConnection> _connectionFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private IWebViewSignInConnection _connection;
        private string _emailOrCtid;
        private bool _isKeepMeLoggedInSelected;
        private string _password;

        #endregion

        #region Constructors

        public SolsatoCIdLoginViewModel(IFactory<IWebViewSignInConnection> connectionFactory, IMainThreadDispatcher mainThreadDispatcher)
        {
            _connectionFactory = connectionFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            LoginCommand = new MobileRelayCommand(Login, () => true, true);
            var unavailable = new MobileRelayCommand(() => { }, () => false, true);
            ShowHubCreateAccountViewCommand = unavailable;
            LoginWithGoogleCommand = unavailable;
            LoginWithFacebookCommand = unavailable;
            ForgotPasswordCommand = unavailable;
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
            Errors[nameof(EmailOrCtid)] = null;
            Errors[nameof(Password)] = null;
            if (string.IsNullOrWhiteSpace(EmailOrCtid))
            {
                Errors[nameof(EmailOrCtid)] = MobileStrings.CTID_FieldIsRequired;
            }

            if (string.IsNullOrEmpty(Password))
            {
                Errors[nameof(Password)] = MobileStrings.CTID_FieldIsRequired;
            }

            RaisePropertyChanged(nameof(Errors));
            if (Errors.Values.Any(error => error != null))
            {
                return;
            }

            var request = new ProtoCHAuthCtidReq { Login = EmailOrCtid.Trim(), Password = Password };
            _mainThreadDispatcher.ExecuteAsync(() => SignIn(request));
        }

        /// <summary>
        /// Runs on the main thread, where the connection lives.
        /// </summary>
        private void SignIn(ProtoCHAuthCtidReq request)
        {
            _connection?.Dispose();
            var connection = _connection = _connectionFactory.Create();
            connection.ConnectedAndReceivedSessionId += _ => connection.SendRequestAsPromise(request)
                .OnSuccess(_ => _logger.Info("Signed in"))
                .OnFailure(_ => ShowError(MobileStrings.SomethingWentWrongPleaseTryAgainIfProblemStillPersistContactYourBroker));
            connection.Disconnected += reason =>
            {
                if (reason != DisconnectReason.UserAction)
                {
                    ShowError(MobileStrings.CTID_UnableToConnect);
                }
            };
            connection.Connect();
        }

        private void ShowError(string message)
        {
            Errors[nameof(EmailOrCtid)] = message;
            RaisePropertyChanged(nameof(Errors));
        }

        #endregion
    }
}
