/*
 * Creates a state transition bound to a callback that switches the machine's current state.
 */
using System;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public interface IConnectionManagerStateTransitionFactory
    {
        ICopyConnectionStateTransition Create(Action<ICopyConnectionState> moveToStateAction);
    }
}
