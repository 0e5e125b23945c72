using System;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Copy;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    /// <summary>
    /// Holds the current state of the copy connection and hands each call to it. The states move
    /// the machine on through the transition it gives them; it starts disconnected.
    /// </summary>
    [Export(InstanceKind.SingleInstance, "Copy", typeof(ICopyStateMachine))]
    public sealed class CopyStateMachine : ICopyStateMachine
    {
        #region Fields

        private readonly ICopyConnectionManagerStateContext _context;
        private readonly ICopyConnectionStateTransition _transition;
        private ICopyConnectionState _state;

        #endregion

        #region Construction

        public CopyStateMachine(ICopyConnection connection, IConnectionManagerStateTransitionFactory transitionFactory)
        {
            _context = new CopyConnectionManagerStateContext(connection);
            _transition = transitionFactory.Create(MoveToState);
            _transition.MoveToDisconnectedState(DisconnectReason.UserAction);
        }

        #endregion

        #region Implementation of ICopyStateMachine

        public CIdMainConnectionState ConnectionState => _state.ConnectionState;

        public event Action StateChanged;

        public IPromise<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken)
        {
            return _state.LoginWithToken(authToken, reconnectToken);
        }

        public void OnDisconnected(DisconnectReason disconnectReason)
        {
            _state.OnDisconnected(disconnectReason);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The new state is current before it is entered, so a state that moves on while entering
        /// leaves the machine in the state it moved to.
        /// </summary>
        private void MoveToState(ICopyConnectionState state)
        {
            _state?.Exit();
            _state = state;
            state.Initialize(_context, _transition);
            state.Enter();
            StateChanged.Raise();
        }

        #endregion
    }
}
