using System.Threading.Tasks;

namespace Common.Domain.CId.ThirdPartyAuthentication
{
    public interface IFacebookTokenProvider
    {
        /// <summary>
        /// Asks the user to sign in with Facebook; completes with the sign-in's answer.
        /// </summary>
        Task<RequestExternalTokenResult> RequestToken();
    }
}
