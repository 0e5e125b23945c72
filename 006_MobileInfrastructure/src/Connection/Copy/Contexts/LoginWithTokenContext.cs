/*
 * Carries one token login attempt through the connection states. It holds the tokens given at
 * construction and a fresh result promise created for each instance. The profile is filled in once
 * authentication succeeds.
 */
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Promises;

namespace Mobile.Infrastructure.Connection.Copy.Contexts
{
    public class LoginWithTokenContext : ILoginWithTokenContext
    {
        public LoginWithTokenContext(string authToken, string reconnectToken)
        {
            AuthToken = authToken;
            ReconnectToken = reconnectToken;
            // Each context gets its own promise, so every login started from DisconnectedState or
            // ConnectFailedState returns a distinct promise.
            LoginPromise = new Promise<CIdTokenAuthenticationResult>();
        }

        public bool WasFirstAuthentication { get; set; }

        public string AuthToken { get; }
        public string ReconnectToken { get; }
        public CIdUserProfile Profile { get; set; }

        public Promise<CIdTokenAuthenticationResult> LoginPromise { get; }
    }
}
