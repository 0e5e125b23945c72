namespace Mobile.Infrastructure.PlatformSpecificSettings
{
    /// <summary>
    /// Settings kept by the platform on the device (shared preferences on Android), readable
    /// before the app's own storage is up.
    /// </summary>
    public interface IPlatformSpecificSettingsStorage
    {
        /// <summary>
        /// Null when nothing is stored under the key.
        /// </summary>
        string GetString(string key);

        void SetString(string key, string value);
    }
}
