/*
 * Final state of a successful token login in the connection state machine. On entry it records the
 * tokens with the login persistence manager, flagged for auto login on the next start. It then
 * completes the shared context's login promise with the profile and both tokens. A disconnect
 * moves the machine to DisconnectedState.
 */
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Mobile.Infrastructure.Connection.Copy.Contexts;
using Mobile.Infrastructure.Server.Connection.CId;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public class AuthenticatedState : CopyConnectionStateBase
    {
        private readonly ICIdLoginPersistenceManager _cIdLoginPersistenceManager;
        private readonly ILoginWithTokenContext _loginWithTokenContext;

        public AuthenticatedState(ILoginWithTokenContext loginWithTokenContext,
            ICIdLoginPersistenceManager cIdLoginPersistenceManager)
        {
            _loginWithTokenContext = loginWithTokenContext;
            _cIdLoginPersistenceManager = cIdLoginPersistenceManager;
        }

        public override CIdMainConnectionState ConnectionState => CIdMainConnectionState.Authenticated;

        public override void Enter()
        {
            // The tokens are persisted before the promise is completed, so this call has already
            // been made when any completion handler of the login runs.
            _cIdLoginPersistenceManager.OnAuthenticated(new TokenAuthenticationArgs
            {
                AuthToken = _loginWithTokenContext.AuthToken,
                ReconnectToken = _loginWithTokenContext.ReconnectToken,
                IsAutoLoginNeededOnNextStart = true
            });

            // Profile was set on the shared context by AuthenticatingState just before it moved
            // here.
            _loginWithTokenContext.LoginPromise.RaiseCompleted(
                new CIdTokenAuthenticationResult(_loginWithTokenContext.Profile,
                    _loginWithTokenContext.ReconnectToken, _loginWithTokenContext.AuthToken));
        }

        public override void OnDisconnected(DisconnectReason disconnectReason)
        {
            Transition.MoveToDisconnectedState(disconnectReason);
        }
    }
}
