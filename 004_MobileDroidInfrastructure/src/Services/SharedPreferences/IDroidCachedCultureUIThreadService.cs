namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    /// <summary>
    /// The app's culture as last saved on the device, for views on the UI thread.
    /// </summary>
    public interface IDroidCachedCultureUIThreadService
    {
        /// <summary>
        /// False until a culture is saved or read back; the other properties are unset until then.
        /// </summary>
        bool HasValue { get; }

        bool IsRightToLeftLayout { get; }

        bool IsPhoneCultureDiffersFromAppCulture { get; }

        /// <summary>
        /// Saves the culture and applies it.
        /// </summary>
        void UpdateCulture(string cultureName);
    }
}
