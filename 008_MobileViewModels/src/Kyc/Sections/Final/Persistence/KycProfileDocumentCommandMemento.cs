/*
 * Saved state that records whether getting a photo has started.
 */
namespace Mobile.ViewModels.Kyc.Sections.Final.Persistence
{
    public class KycProfileDocumentCommandMemento
    {
        public bool IsGetPhotoStarted { get; set; }
    }
}
