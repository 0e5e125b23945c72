using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.Geo
{
    /// <summary>
    /// The country that the identity server locates the device's IP address in.
    /// </summary>
    public interface IGeoIpCountryRepository
    {
        /// <summary>
        /// The country's two-letter code, e.g. "US".
        /// </summary>
        Task<string> GetCountryCodeAsync(IPublicCancellationToken cancellationToken);
    }
}
