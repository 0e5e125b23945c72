using System;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Infrastructure.Connection.Copy.States;

namespace Mobile.Infrastructure.Connection.Copy
{
    /// <summary>
    /// Signs in to the identity server through the copy state machine and passes the connection's
    /// drops on to it.
    /// </summary>
    [Export(InstanceKind.SingleInstance, "Copy", typeof(ICopyConnectionManager))]
    public sealed class CopyConnectionManager : ICopyConnectionManager
    {
        #region Fields

        private readonly ICIdConnection _connection;
        private readonly ICopyStateMachine _stateMachine;

        #endregion

        #region Construction

        public CopyConnectionManager(ICopyStateMachine stateMachine, ICIdConnection connection)
        {
            _stateMachine = stateMachine;
            _connection = connection;
            _connection.Disconnected += OnDisconnected;
        }

        #endregion

        #region Implementation of ICopyConnectionManager

        public CIdMainConnectionState ConnectionState => _stateMachine.ConnectionState;

        /// <summary>
        /// Raised when the link drops, or fails to open, during or after a sign-in that was not
        /// ended by <see cref="Disconnect"/>.
        /// </summary>
        public event Action ConnectionLost;

        public IPromise<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken)
        {
            return _stateMachine.LoginWithToken(authToken, reconnectToken);
        }

        /// <summary>
        /// The machine is moved first, because a connection that is not open yet reports no drop.
        /// </summary>
        public void Disconnect()
        {
            _stateMachine.OnDisconnected(DisconnectReason.UserAction);
            _connection.Disconnect(DisconnectReason.UserAction);
        }

        #endregion

        #region Methods

        private void OnDisconnected(DisconnectReason disconnectReason)
        {
            var wasActive = _stateMachine.ConnectionState != CIdMainConnectionState.Disconnected;
            _stateMachine.OnDisconnected(disconnectReason);
            if (wasActive && disconnectReason != DisconnectReason.UserAction)
            {
                ConnectionLost.Raise();
            }
        }

        #endregion
    }
}
