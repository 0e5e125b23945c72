/*
 * Lets a state request a move to another state. Each method names its target, and the login
 * context is carried into the states of one attempt.
 */
using Common.Domain.Connection;
using Mobile.Infrastructure.Connection.Copy.Contexts;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public interface ICopyConnectionStateTransition
    {
        void MoveToDisconnectedState(DisconnectReason disconnectReason);
        void MoveToConnectingState(ILoginWithTokenContext loginWithTokenContext);
        void MoveToAuthenticatingState(ILoginWithTokenContext loginWithTokenContext);
        void MoveToAuthenticatedState(ILoginWithTokenContext loginWithTokenContext);
        void MoveToConnectFailedState(ILoginWithTokenContext loginWithTokenContext, Error error);
    }
}
