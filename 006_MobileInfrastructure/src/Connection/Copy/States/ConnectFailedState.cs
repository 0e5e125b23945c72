/*
 * State entered after authentication fails; it reports Disconnected. On entry it completes the
 * pending login promise with a result built from the error, which is how the failure reaches the
 * caller. A new LoginWithToken starts over with a fresh context through ConnectingState and
 * returns the new promise. A disconnect moves the machine to DisconnectedState.
 */
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Mobile.Infrastructure.Connection.Copy.Contexts;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public class ConnectFailedState : CopyConnectionStateBase
    {
        private readonly Error _error;
        private readonly ILoginPromiseContext _loginPromiseContext;

        public ConnectFailedState(ILoginPromiseContext loginPromiseContext, Error error)
        {
            _loginPromiseContext = loginPromiseContext;
            _error = error;
        }

        public override CIdMainConnectionState ConnectionState => CIdMainConnectionState.Disconnected;

        public override void Enter()
        {
            _loginPromiseContext.LoginPromise.RaiseCompleted(new CIdTokenAuthenticationResult(_error));
        }

        /// <summary>
        /// Same as the login in DisconnectedState, so a retry after a failure does not need a
        /// disconnect first.
        /// </summary>
        public override IPromise<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken)
        {
            var loginWithTokenContext = new LoginWithTokenContext(authToken, reconnectToken);
            Transition.MoveToConnectingState(loginWithTokenContext);
            return loginWithTokenContext.LoginPromise;
        }

        public override void Exit()
        {
        }

        public override void OnDisconnected(DisconnectReason disconnectReason)
        {
            Transition.MoveToDisconnectedState(disconnectReason);
        }
    }
}
