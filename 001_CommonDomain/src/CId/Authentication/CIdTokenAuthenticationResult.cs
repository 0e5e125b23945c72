using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    /// The outcome of a sign-in with tokens: the profile and the tokens used, or the server error.
    /// </summary>
    public class CIdTokenAuthenticationResult : ServerResult
    {
        #region Construction

        public CIdTokenAuthenticationResult(CIdUserProfile profile, string reconnectToken, string authToken)
            : base(null)
        {
            Profile = profile;
            ReconnectToken = reconnectToken;
            AuthToken = authToken;
        }

        public CIdTokenAuthenticationResult(Error error)
            : base(error)
        {
        }

        #endregion

        #region Properties

        public CIdUserProfile Profile { get; }

        public string ReconnectToken { get; }

        public string AuthToken { get; }

        #endregion
    }
}
