// Stand-in for the Android device and its .NET bindings: a named store of settings.
namespace Android.Content
{
    /// <summary>
    /// Reading a key as another type than it was written with throws, as on the device.
    /// </summary>
    public interface ISharedPreferences
    {
        bool Contains(string key);

        ISharedPreferencesEditor Edit();

        bool GetBoolean(string key, bool defValue);

        float GetFloat(string key, float defValue);

        int GetInt(string key, int defValue);

        long GetLong(string key, long defValue);

        string GetString(string key, string defValue);
    }
}
