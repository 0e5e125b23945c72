// Stand-in for the Android device and its .NET bindings: the changes to a settings store.
namespace Android.Content
{
    /// <summary>
    /// Changes are held until Commit or Apply; Clear is applied before the puts and removes.
    /// </summary>
    public interface ISharedPreferencesEditor
    {
        void Apply();

        ISharedPreferencesEditor Clear();

        bool Commit();

        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor PutFloat(string key, float value);

        ISharedPreferencesEditor PutInt(string key, int value);

        ISharedPreferencesEditor PutLong(string key, long value);

        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor Remove(string key);
    }
}
