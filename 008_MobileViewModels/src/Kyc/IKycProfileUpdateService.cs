using System.Threading.Tasks;
using Common.Domain.CId.ProfileManagement;

namespace Mobile.ViewModels.Kyc
{
    /// <summary>
    /// The identity server's side of editing the verification (KYC) profile.
    /// </summary>
    public interface IKycProfileUpdateService
    {
        /// <summary>
        /// Sends the edited profile; false when the server did not take it.
        /// </summary>
        Task<bool> UpdateAsync(IKycProfile profile);
    }
}
