/*
 * Opens the transport connection for a token login. On entry it creates a private cancellation
 * token, subscribes to the connection's Connected and Disconnected events and calls Connect. A
 * successful connect moves to AuthenticatingState with the same login context. A disconnect during
 * the attempt moves to DisconnectedState. Exit cancels the token and removes both handlers.
 */
using Common.Domain.CId;
using Common.Domain.Connection;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Connection.Copy.Contexts;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public class ConnectingState : CopyConnectionStateBase
    {
        private readonly IPrivateCancellationTokenFactory _cancellationTokenFactory;
        private readonly ILoginWithTokenContext _loginWithTokenPromiseContext;
        private IPrivateCancellationToken _privateCancellationToken;

        public ConnectingState(ILoginWithTokenContext loginWithTokenPromiseContext,
            IPrivateCancellationTokenFactory cancellationTokenFactory)
        {
            _loginWithTokenPromiseContext = loginWithTokenPromiseContext;
            _cancellationTokenFactory = cancellationTokenFactory;
        }

        public override CIdMainConnectionState ConnectionState => CIdMainConnectionState.Unauthenticated;

        public override void Enter()
        {
            _privateCancellationToken = _cancellationTokenFactory.Create();
            // Context exposes the connection as ICopyConnection; this cast throws
            // InvalidCastException if the instance does not also implement ICIdConnection.
            var connection = (ICIdConnection) Context.Connection;
            // The handlers are attached before Connect so that an event raised during that call
            // still reaches this state.
            connection.Connected += OnConnected;
            connection.Disconnected += OnConnectFailed;
            connection.Connect();
        }

        private void OnConnectFailed(DisconnectReason disconnectReason)
        {
            // The reported reason is discarded; the machine always records ConnectionLost for a
            // failed connect.
            Transition.MoveToDisconnectedState(DisconnectReason.ConnectionLost);
        }

        private void OnConnected()
        {
            Transition.MoveToAuthenticatingState(_loginWithTokenPromiseContext);
        }

        /// <summary>
        /// Removing the handlers here stops later connection events from reaching this state object
        /// after the machine has left it.
        /// </summary>
        public override void Exit()
        {
            _privateCancellationToken?.TryCancel();

            var connection = (ICIdConnection) Context.Connection;
            connection.Connected -= OnConnected;
            connection.Disconnected -= OnConnectFailed;
        }

        public override void OnDisconnected(DisconnectReason disconnectReason)
        {
            Transition.MoveToDisconnectedState(disconnectReason);
        }
    }
}
