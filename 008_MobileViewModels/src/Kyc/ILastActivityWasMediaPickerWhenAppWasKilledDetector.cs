namespace Mobile.ViewModels.Kyc
{
    /// <summary>
    /// Whether the system killed the app while the media picker (taking a KYC photo) was open.
    /// </summary>
    public interface ILastActivityWasMediaPickerWhenAppWasKilledDetector
    {
        bool Value { get; }
    }
}
