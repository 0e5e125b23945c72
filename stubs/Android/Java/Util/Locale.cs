// Stand-in for the Android device and its .NET bindings: the device's locale, here the host's UI culture.
using System.Globalization;

namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
        private readonly string _languageTag;

        private Locale(string languageTag)
        {
            _languageTag = languageTag;
        }

        /// <summary>
        /// The locale the phone is set to: the host's UI culture ("en-US" when the host has none).
        /// </summary>
        public static Locale Default { get; } = ForLanguageTag(CultureInfo.CurrentUICulture.Name is { Length: > 0 } name ? name : "en-US");

        /// <summary>
        /// The ISO 639 language code, e.g. "en".
        /// </summary>
        public string Language => _languageTag.Split('-')[0];

        public static Locale ForLanguageTag(string languageTag)
        {
            return new Locale(languageTag);
        }

        /// <summary>
        /// The BCP 47 tag, e.g. "en-US".
        /// </summary>
        public string ToLanguageTag()
        {
            return _languageTag;
        }
    }
}
