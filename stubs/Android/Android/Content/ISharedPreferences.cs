// Stand-in for the Android device and its .NET bindings: a named store of settings.
namespace Android.Content
{
    /// <summary>
    /// Reading a key as another type than it was written with throws, as on the device.
    /// </summary>
    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();

        int GetInt(string key, int defValue);

        string GetString(string key, string defValue);
    }
}
