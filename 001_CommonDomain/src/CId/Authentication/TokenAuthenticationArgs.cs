namespace Common.Domain.CId.Authentication
{
    /// <summary>
    /// The tokens of a successful sign-in, as they are kept for the next one.
    /// </summary>
    public class TokenAuthenticationArgs
    {
        public string AuthToken { get; set; }

        public string ReconnectToken { get; set; }

        /// <summary>
        /// Whether the app signs in with these tokens by itself on its next start.
        /// </summary>
        public bool IsAutoLoginNeededOnNextStart { get; set; }
    }
}
