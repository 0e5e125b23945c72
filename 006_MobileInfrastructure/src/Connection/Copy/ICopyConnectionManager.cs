/*
 * Public face of the connection. It reports the main connection state, raises ConnectionLost,
 * starts a token login that returns a promise of the result, and disconnects.
 */
using System;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Promises;

namespace Mobile.Infrastructure.Connection.Copy
{
    public interface ICopyConnectionManager
    {
        CIdMainConnectionState ConnectionState { get; }

        event Action ConnectionLost;

        IPromise<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken);

        void Disconnect();
    }
}
