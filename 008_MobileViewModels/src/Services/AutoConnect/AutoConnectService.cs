using System;
using Common.Domain.CId.Authentication;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Infrastructure.Server.Connections;
using Mobile.Infrastructure.Server.Connections.CId;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Services.AutoConnect
{
    /// <summary>
    /// A sign-in is saved when the last one asked to sign in again at the next start; signing in
    /// with it sends its tokens once the CId connection is ready. The link it signs in on becomes
    /// the main CId link and the new tokens are saved; tokens that the server refuses are
    /// forgotten, and the sign-in screen is shown. At the start the app may not be active yet: the
    /// connection is then opened once connecting is allowed.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IAutoConnectService))]
    public sealed class AutoConnectService : IAutoConnectService
    {
        private readonly IWebViewSignInConnection _connection;
        private readonly Lazy<IConnectionAllowanceService> _connectionAllowanceService;
        private readonly ICIdLoginPersistenceManager _loginPersistenceManager;
        private readonly Lazy<ILoginScreenService> _loginScreenService;
        private readonly ICIdMainConnection _mainConnection;
        private readonly Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf.ICIdProtoAuthRequestsFactory _requestsFactory;

        public AutoConnectService(ICIdLoginPersistenceManager loginPersistenceManager, IWebViewSignInConnection connection,
            Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf.ICIdProtoAuthRequestsFactory requestsFactory,
            ICIdMainConnection mainConnection, Lazy<ILoginScreenService> loginScreenService, Lazy<IConnectionAllowanceService> connectionAllowanceService)
        {
            _connectionAllowanceService = connectionAllowanceService;
            _loginPersistenceManager = loginPersistenceManager;
            _connection = connection;
            _requestsFactory = requestsFactory;
            _mainConnection = mainConnection;
            _loginScreenService = loginScreenService;
        }

        public bool CanAutoConnect => _loginPersistenceManager.LastAuthentication?.IsAutoLoginNeededOnNextStart == true;

        public void AutoConnect()
        {
            var authentication = _loginPersistenceManager.LastAuthentication;
            _connection.ConnectedAndReceivedSessionId += _ =>
                _connection.SendRequestAsPromise(_requestsFactory.CreateAuthenticateWithTokenRequest(authentication.AuthToken, authentication.ReconnectToken))
                    .OnSuccess(result => OnSignedIn((ICIdSignInResponse)result.Response))
                    .OnFailure(result =>
                    {
                        // A response is the server's refusal; without one the link failed, and the
                        // saved sign-in is tried again at the next start.
                        if (result.Response != null)
                        {
                            _loginPersistenceManager.OnAuthenticated(null);
                            _loginScreenService.Value.ShowLoginScreen();
                        }
                    });
            if (_connectionAllowanceService.Value.IsConnectionAllowed)
            {
                _connection.Connect();
            }
            else
            {
                _connectionAllowanceService.Value.AvailabilityChanged += ConnectOnceAllowed;
            }
        }

        private void ConnectOnceAllowed()
        {
            if (_connectionAllowanceService.Value.IsConnectionAllowed)
            {
                _connectionAllowanceService.Value.AvailabilityChanged -= ConnectOnceAllowed;
                _connection.Connect();
            }
        }

        private void OnSignedIn(ICIdSignInResponse response)
        {
            _loginPersistenceManager.OnAuthenticated(new TokenAuthenticationArgs
            {
                AuthToken = response.AuthToken,
                ReconnectToken = response.ReconnectToken,
                IsAutoLoginNeededOnNextStart = true
            });
            _mainConnection.SignIn(_connection, response.Profile);
        }
    }
}
