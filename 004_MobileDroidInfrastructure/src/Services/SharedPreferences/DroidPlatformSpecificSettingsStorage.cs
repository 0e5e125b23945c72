using Android.Content;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
  /// <summary>
  /// Keeps the app's settings in the device's shared preferences, which outlive the process.
  /// </summary>
  public sealed class DroidPlatformSpecificSettingsStorage : IPlatformSpecificSettingsStorage
  {
    private const string PreferencesName = "mobile.droid.mirinex.settings";

    private readonly ISharedPreferences _preferences;

    public DroidPlatformSpecificSettingsStorage(Context context)
    {
      _preferences = context.GetSharedPreferences(PreferencesName, FileCreationMode.Private);
    }

    /// <summary>
    /// Null when nothing is stored under the key.
    /// </summary>
    public string GetString(string key)
    {
      return _preferences.GetString(key, null);
    }

    public void SetString(string key, string value)
    {
      _preferences.Edit().PutString(key, value).Commit();
    }
  }
}
