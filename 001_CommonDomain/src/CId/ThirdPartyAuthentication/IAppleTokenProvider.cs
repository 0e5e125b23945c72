using System.Threading.Tasks;

namespace Common.Domain.CId.ThirdPartyAuthentication
{
    public interface IAppleTokenProvider
    {
        /// <summary>
        /// Asks the user to sign in with Apple; completes with the sign-in's answer.
        /// </summary>
        Task<RequestExternalTokenResult> RequestToken();
    }
}
