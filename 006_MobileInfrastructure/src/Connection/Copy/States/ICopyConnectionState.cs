/*
 * Contract for one state of the connection machine. It is initialized with a context and a
 * transition, entered and exited around its active period, and asked to handle logins and
 * disconnects.
 */
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public interface ICopyConnectionState
    {
        CIdMainConnectionState ConnectionState { get; }

        void Initialize(ICopyConnectionManagerStateContext context, ICopyConnectionStateTransition transition);

        void Exit();

        void Enter();

        IPromise<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken);

        void OnDisconnected(DisconnectReason disconnectReason);
    }
}
