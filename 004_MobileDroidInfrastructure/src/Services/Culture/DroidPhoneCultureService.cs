using System;
using System.Globalization;
using Java.Util;

namespace Mobile.Droid.Infrastructure.Services.Culture
{
    /// <summary>
    /// Reads the phone's language from the device's default locale.
    /// </summary>
    public class DroidPhoneCultureService : IPhoneCultureService
    {
        /// <summary>
        /// Compares languages only, so "en-GB" on an "en" phone is not a different language.
        /// </summary>
        public bool CheckIfAppHasDifferentLanguageInUIThread(string appLanguageCode)
        {
            var appLanguage = new CultureInfo(appLanguageCode).TwoLetterISOLanguageName;
            return !string.Equals(Locale.Default.Language, appLanguage, StringComparison.OrdinalIgnoreCase);
        }
    }
}
