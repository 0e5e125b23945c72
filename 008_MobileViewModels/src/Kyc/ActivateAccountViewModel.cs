using System.Threading.Tasks;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Kyc
{
    /// <summary>
    /// The screen on which the user activates a trading account by uploading the KYC documents.
    /// </summary>
    public class ActivateAccountViewModel : ViewModel
    {
        /// <summary>
        /// True when the screen opens at the document upload, to resume an upload the restart cut off.
        /// </summary>
        public bool BackUserToDocumentUploading { get; private set; }

        /// <summary>
        /// Takes the parameters the screen was navigated to with.
        /// </summary>
        public Task InitializeAsync(ActivateAccountViewModelParameters parameters)
        {
            BackUserToDocumentUploading = parameters.BackUserToDocumentUploading;
            return Task.CompletedTask;
        }
    }
}
