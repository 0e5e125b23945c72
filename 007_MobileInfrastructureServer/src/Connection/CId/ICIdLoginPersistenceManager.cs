using Common.Domain.CId.Authentication;

namespace Mobile.Infrastructure.Server.Connection.CId
{
    /// <summary>
    /// Keeps the tokens of the last successful sign-in, for the next automatic one.
    /// </summary>
    public interface ICIdLoginPersistenceManager
    {
        /// <summary>
        /// The tokens last saved; null until a sign-in succeeds.
        /// </summary>
        TokenAuthenticationArgs LastAuthentication { get; }

        /// <summary>
        /// Saves the tokens of a sign-in that has just succeeded; null forgets the saved ones.
        /// </summary>
        void OnAuthenticated(TokenAuthenticationArgs tokenAuthenticationArgs);
    }
}
