using System;
using System.Threading.Tasks;
using Common.Domain.CId.ThirdPartyAuthentication;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
    /// <summary>
    /// One Google sign-in on the device.
    /// </summary>
    public interface IGoogleTokenReceiver : IDisposable
    {
        /// <summary>
        /// Completes with the sign-in's answer.
        /// </summary>
        Task<RequestExternalTokenResult> Task { get; }
    }
}
