using System.Text.Json;
using Common.Domain.CId.Authentication;
using Core.Container.Attributes;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Infrastructure.Server.Connection.CId
{
    /// <summary>
    /// Keeps the last sign-in's tokens in the platform's settings storage, so that the next start
    /// of the app can sign in with them.
    /// </summary>
    [Export(typeof(ICIdLoginPersistenceManager))]
    public sealed class CIdLoginPersistenceManager : ICIdLoginPersistenceManager
    {
        #region Fields

        private const string LastAuthenticationKey = "cid.login.last.authentication";

        private readonly IPlatformSpecificSettingsStorage _platformSpecificSettingsStorage;

        #endregion

        #region Constructors

        public CIdLoginPersistenceManager(IPlatformSpecificSettingsStorage platformSpecificSettingsStorage)
        {
            _platformSpecificSettingsStorage = platformSpecificSettingsStorage;
        }

        #endregion

        #region Implementation of ICIdLoginPersistenceManager

        public TokenAuthenticationArgs LastAuthentication
        {
            get
            {
                var json = _platformSpecificSettingsStorage.GetString(LastAuthenticationKey);
                return json == null ? null : JsonSerializer.Deserialize<TokenAuthenticationArgs>(json);
            }
        }

        /// <summary>
        /// Stores a copy, so later changes to the caller's arguments do not reach the saved tokens.
        /// </summary>
        public void OnAuthenticated(TokenAuthenticationArgs tokenAuthenticationArgs)
        {
            _platformSpecificSettingsStorage.SetString(LastAuthenticationKey, JsonSerializer.Serialize(tokenAuthenticationArgs));
        }

        #endregion
    }
}
