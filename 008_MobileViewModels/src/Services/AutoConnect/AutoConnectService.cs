using Common.Domain.Connection;
using Core.Container.Attributes;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Infrastructure.Server.Connections.CId;

namespace Mobile.ViewModels.Services.AutoConnect
{
    /// <summary>
    /// A sign-in is saved when the last one asked to sign in again at the next start; signing in
    /// with it sends its tokens once the CId connection is ready.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IAutoConnectService))]
    public sealed class AutoConnectService : IAutoConnectService
    {
        private readonly IWebViewSignInConnection _connection;
        private readonly ICIdLoginPersistenceManager _loginPersistenceManager;
        private readonly Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf.ICIdProtoAuthRequestsFactory _requestsFactory;

        public AutoConnectService(ICIdLoginPersistenceManager loginPersistenceManager, IWebViewSignInConnection connection,
            Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf.ICIdProtoAuthRequestsFactory requestsFactory)
        {
            _loginPersistenceManager = loginPersistenceManager;
            _connection = connection;
            _requestsFactory = requestsFactory;
        }

        public bool CanAutoConnect => _loginPersistenceManager.LastAuthentication?.IsAutoLoginNeededOnNextStart == true;

        public void AutoConnect()
        {
            var authentication = _loginPersistenceManager.LastAuthentication;
            _connection.ConnectedAndReceivedSessionId += _ =>
                _connection.SendRequestAsPromise(_requestsFactory.CreateAuthenticateWithTokenRequest(authentication.AuthToken, authentication.ReconnectToken));
            _connection.Connect();
        }
    }
}
