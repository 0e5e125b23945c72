/*
 * Exposes the static, computed-once Play services availability flag through an injectable
 * interface.
 */
namespace Mobile.Droid.miriNex.Infrastructure.GooglePlayServices
{
    public class GooglePlayServicesAvailabilityService : IGooglePlayServicesAvailabilityService
    {
        public bool IsAvailable => GooglePlayServicesAvailabilityStaticService.IsAvailable;
    }
}
