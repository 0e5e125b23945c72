using System;

namespace Mobile.ViewModels.Kyc.Dialogs
{
    /// <summary>
    /// Verification (KYC) status of the user's profile, kept by the identity server.
    /// </summary>
    public interface IKycProfileStatusProvider
    {
        /// <summary>
        /// Raised after the server has reported a new status.
        /// </summary>
        event Action StatusChanged;
    }
}
