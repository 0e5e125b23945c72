using System.Threading.Tasks;

namespace Common.Domain.Services
{
    /// <summary>
    /// Asks the user for the device permissions the app needs.
    /// </summary>
    public interface IAppPermissionsService
    {
        /// <summary>
        /// Completes with true once reading the device's storage is allowed.
        /// </summary>
        Task<bool> RequestStorageReadAsync();
    }
}
