namespace Common.Domain.CId.ThirdPartyAuthentication
{
    /// <summary>
    /// The answer of a third-party sign-in: the token it gave, or none when the user cancelled.
    /// </summary>
    public class RequestExternalTokenResult
    {
    }
}
