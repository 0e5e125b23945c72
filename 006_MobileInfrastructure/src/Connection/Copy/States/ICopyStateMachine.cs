/*
 * Machine-level view of the connection states. It exposes the connection state, accepts logins and
 * disconnect notifications, and raises StateChanged.
 */
using System;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public interface ICopyStateMachine
    {
        CIdMainConnectionState ConnectionState { get; }

        IPromise<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken);

        void OnDisconnected(DisconnectReason disconnectReason);

        event Action StateChanged;
    }
}
