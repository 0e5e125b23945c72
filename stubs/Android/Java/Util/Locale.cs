// Stand-in for the Android device and its .NET bindings: the device's locale, here the host's UI culture.
using System.Globalization;

namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
        public Locale(string language)
        {
            Language = language;
        }

        /// <summary>
        /// The locale the phone is set to; the host's UI culture unless the device is set otherwise.
        /// </summary>
        public static Locale Default { get; set; } = new Locale(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);

        /// <summary>
        /// The ISO 639 language code, e.g. "en".
        /// </summary>
        public string Language { get; }
    }
}
