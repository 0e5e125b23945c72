namespace Mobile.Droid.Infrastructure.Services.Culture
{
    /// <summary>
    /// The language the phone itself is set to.
    /// </summary>
    public interface IPhoneCultureService
    {
        /// <summary>
        /// True when the phone's language is not the app's language given.
        /// </summary>
        bool CheckIfAppHasDifferentLanguageInUIThread(string appLanguageCode);
    }
}
