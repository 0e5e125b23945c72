namespace Mobile.ViewModels.Kyc.Sections.Final.Persistence
{
    /// <summary>
    /// Kept across restarts: whether a KYC document photo was being taken.
    /// </summary>
    public interface IKycProfileDocumentCommandStorage
    {
        bool IsGetPhotoStarted { get; set; }
    }
}
