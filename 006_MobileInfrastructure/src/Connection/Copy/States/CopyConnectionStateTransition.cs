/*
 * Carries out every state change of the connection machine. Each call constructs the target state
 * with its dependencies and hands it to the move-to-state callback. A login moves Disconnected or
 * ConnectFailed to Connecting, an opened connection moves Connecting to Authenticating, and the
 * request's outcome moves Authenticating to Authenticated or ConnectFailed. A disconnect returns
 * any of these to Disconnected. The same login context travels through each step of an attempt, so
 * every state completes the one promise the caller holds.
 */
using System;
using Common.Domain.Connection;
using Core.Framework.Extension.Cancellation;
using Mobile.Infrastructure.Connection.Copy.Contexts;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public class CopyConnectionStateTransition : ICopyConnectionStateTransition
    {
        private readonly IPrivateCancellationTokenFactory _cancellationTokenFactory;
        private readonly ICIdLoginPersistenceManager _cIdLoginPersistenceManager;
        private readonly ICIdProtoAuthRequestsFactory _cIdProtoAuthRequestsFactory;
        private readonly Action<ICopyConnectionState> _moveToStateAction;
        private readonly ICIdProfileTranslator _userProfileTranslator;

        public CopyConnectionStateTransition(Action<ICopyConnectionState> moveToStateAction,
            ICIdProtoAuthRequestsFactory cIdProtoAuthRequestsFactory,
            ICIdProfileTranslator userProfileTranslator,
            ICIdLoginPersistenceManager cIdLoginPersistenceManager,
            IPrivateCancellationTokenFactory cancellationTokenFactory)
        {
            _moveToStateAction = moveToStateAction;
            _cIdProtoAuthRequestsFactory = cIdProtoAuthRequestsFactory;
            _userProfileTranslator = userProfileTranslator;
            _cIdLoginPersistenceManager = cIdLoginPersistenceManager;
            _cancellationTokenFactory = cancellationTokenFactory;
        }

        public void MoveToDisconnectedState(DisconnectReason disconnectReason)
        {
            MoveToState(new DisconnectedState(disconnectReason));
        }

        public void MoveToConnectingState(ILoginWithTokenContext loginWithTokenContext)
        {
            // Of the held services, ConnectingState needs only the cancellation token factory.
            MoveToState(new ConnectingState(loginWithTokenContext, _cancellationTokenFactory));
        }

        public void MoveToAuthenticatingState(ILoginWithTokenContext loginWithTokenContext)
        {
            MoveToState(new AuthenticatingState(loginWithTokenContext, _cIdProtoAuthRequestsFactory,
                _userProfileTranslator));
        }

        public void MoveToAuthenticatedState(ILoginWithTokenContext loginWithTokenContext)
        {
            MoveToState(new AuthenticatedState(loginWithTokenContext, _cIdLoginPersistenceManager));
        }

        /// <summary>
        /// ConnectFailedState uses only the promise of this context, through ILoginPromiseContext.
        /// </summary>
        public void MoveToConnectFailedState(ILoginWithTokenContext loginWithTokenContext, Error error)
        {
            MoveToState(new ConnectFailedState(loginWithTokenContext, error));
        }

        /// <summary>
        /// Each call builds a new state instance, so no state object is reused between transitions.
        /// </summary>
        private void MoveToState(ICopyConnectionState state)
        {
            _moveToStateAction.Invoke(state);
        }
    }
}
