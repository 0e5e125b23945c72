// Stand-in for the Android device and its .NET bindings: the changes to a settings store.
namespace Android.Content
{
    /// <summary>
    /// Changes are held until Commit or Apply.
    /// </summary>
    public interface ISharedPreferencesEditor
    {
        void Apply();

        bool Commit();

        ISharedPreferencesEditor PutInt(string key, int value);

        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor Remove(string key);
    }
}
