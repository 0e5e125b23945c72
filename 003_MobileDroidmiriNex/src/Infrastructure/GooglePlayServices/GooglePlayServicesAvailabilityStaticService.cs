/*
 * Checks Google Play services once per process through a thread-safe Lazy. Only
 * ConnectionResult.Success counts as available, and later changes on the device are not seen.
 */
using System;
using Android.App;
using Android.Gms.Common;

namespace Mobile.Droid.miriNex.Infrastructure.GooglePlayServices
{
    public static class GooglePlayServicesAvailabilityStaticService
    {
        private static readonly Lazy<bool> _isAvailable = new Lazy<bool>(GetAvailability);

        public static bool IsAvailable => _isAvailable.Value;

        private static bool GetAvailability()
        {
            return GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(Android.App.Application.Context) == ConnectionResult.Success;
        }
    }
}
