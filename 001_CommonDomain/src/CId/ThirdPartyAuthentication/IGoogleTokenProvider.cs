using System.Threading.Tasks;

namespace Common.Domain.CId.ThirdPartyAuthentication
{
    public interface IGoogleTokenProvider
    {
        /// <summary>
        /// Asks the user to sign in with Google; completes with the sign-in's answer.
        /// </summary>
        Task<RequestExternalTokenResult> RequestToken();
    }
}
