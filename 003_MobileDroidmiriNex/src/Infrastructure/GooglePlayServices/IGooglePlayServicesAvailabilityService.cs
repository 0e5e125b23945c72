namespace Mobile.Droid.miriNex.Infrastructure.GooglePlayServices
{
    /// <summary>
    /// Whether the device has working Google Play services.
    /// </summary>
    public interface IGooglePlayServicesAvailabilityService
    {
        bool IsAvailable { get; }
    }
}
