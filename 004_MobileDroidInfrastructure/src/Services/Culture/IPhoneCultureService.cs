namespace Mobile.Droid.Infrastructure.Services.Culture
{
    /// <summary>
    /// The language the phone is set to.
    /// </summary>
    public interface IPhoneCultureService
    {
        /// <summary>
        /// True when the phone's language is not <paramref name="languageCode"/>; called on the UI
        /// thread.
        /// </summary>
        bool CheckIfAppHasDifferentLanguageInUIThread(string languageCode);
    }
}
