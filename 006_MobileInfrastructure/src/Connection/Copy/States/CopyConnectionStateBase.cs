/*
 * Base for the connection states. It holds the context and transition set by Initialize and makes
 * Enter and Exit no-ops by default.
 */
using System;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public abstract class CopyConnectionStateBase : ICopyConnectionState
    {
        protected ICopyConnectionManagerStateContext Context { get; private set; }
        protected ICopyConnectionStateTransition Transition { get; private set; }

        public abstract CIdMainConnectionState ConnectionState { get; }

        /// <summary>
        /// Must run before Enter, because states use Context and Transition there; until then both
        /// are null.
        /// </summary>
        public void Initialize(ICopyConnectionManagerStateContext context, ICopyConnectionStateTransition transition)
        {
            Context = context;
            Transition = transition;
        }

        public virtual void Exit()
        {
        }

        public virtual void Enter()
        {
        }

        /// <summary>
        /// Among the shown states, DisconnectedState and ConnectFailedState override this; a login
        /// in any other state throws NotSupportedException.
        /// </summary>
        public virtual IPromise<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken)
        {
            throw new NotSupportedException();
        }

        public abstract void OnDisconnected(DisconnectReason disconnectReason);
    }
}
