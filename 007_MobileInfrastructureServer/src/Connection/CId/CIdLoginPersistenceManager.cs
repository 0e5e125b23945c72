using Common.Domain.CId.Authentication;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Connection.CId
{
    /// <summary>
    /// Keeps the last sign-in's tokens in memory, for the life of the app's process.
    /// </summary>
    [Export(typeof(ICIdLoginPersistenceManager))]
    public sealed class CIdLoginPersistenceManager : ICIdLoginPersistenceManager
    {
        #region Fields

        private readonly object _lock = new object();
        private TokenAuthenticationArgs _lastAuthentication;

        #endregion

        #region Implementation of ICIdLoginPersistenceManager

        public TokenAuthenticationArgs LastAuthentication
        {
            get
            {
                lock (_lock)
                {
                    return _lastAuthentication;
                }
            }
        }

        /// <summary>
        /// Stores a copy, so later changes to the caller's arguments do not reach the saved tokens.
        /// </summary>
        public void OnAuthenticated(TokenAuthenticationArgs tokenAuthenticationArgs)
        {
            lock (_lock)
            {
                _lastAuthentication = new TokenAuthenticationArgs
                {
                    AuthToken = tokenAuthenticationArgs.AuthToken,
                    ReconnectToken = tokenAuthenticationArgs.ReconnectToken,
                    IsAutoLoginNeededOnNextStart = tokenAuthenticationArgs.IsAutoLoginNeededOnNextStart
                };
            }
        }

        #endregion
    }
}
