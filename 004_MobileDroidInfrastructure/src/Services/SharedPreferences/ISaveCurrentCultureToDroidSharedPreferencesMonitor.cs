using System;

namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    /// <summary>
    /// Keeps the device's saved culture equal to the app's current culture until disposed.
    /// </summary>
    public interface ISaveCurrentCultureToDroidSharedPreferencesMonitor : IDisposable
    {
    }
}
