using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Kyc
{
    /// <summary>
    /// The screen on which the user activates a trading account by uploading the KYC documents.
    /// </summary>
    public class ActivateAccountViewModel : ViewModel
    {
    }
}
