namespace Common.Domain.CId.ThirdPartyAuthentication
{
    /// <summary>
    /// The answer of a third-party sign-in: the token it gave, or none when the user cancelled.
    /// </summary>
    public class RequestExternalTokenResult
    {
        public RequestExternalTokenResult(string token)
        {
            Token = token;
        }

        /// <summary>
        /// Null when the user cancelled.
        /// </summary>
        public string Token { get; }
    }
}
