/*
 * Idle state, entered before any login or after a disconnect; it reports Disconnected. A login
 * creates a fresh context with its own promise, moves to ConnectingState and returns that promise
 * before the connection completes.
 */
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Mobile.Infrastructure.Connection.Copy.Contexts;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public class DisconnectedState : CopyConnectionStateBase
    {
        public DisconnectedState(DisconnectReason disconnectReason)
        {
        }

        public override CIdMainConnectionState ConnectionState => CIdMainConnectionState.Disconnected;

        public override IPromise<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken)
        {
            var loginWithTokenContext = new LoginWithTokenContext(authToken, reconnectToken);
            Transition.MoveToConnectingState(loginWithTokenContext);
            return loginWithTokenContext.LoginPromise;
        }

        /// <summary>
        /// The machine is already disconnected, so a further disconnect notification is ignored.
        /// </summary>
        public override void OnDisconnected(DisconnectReason disconnectReason)
        {
        }
    }
}
