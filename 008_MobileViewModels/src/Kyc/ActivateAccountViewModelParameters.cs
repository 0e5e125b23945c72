namespace Mobile.ViewModels.Kyc
{
    public class ActivateAccountViewModelParameters
    {
        /// <summary>
        /// Opens the document upload step at once, to resume an upload that was cut off.
        /// </summary>
        public bool BackUserToDocumentUploading { get; set; }
    }
}
