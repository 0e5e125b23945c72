/*
 * Turns a culture name into a nullable flag drawable id via
 * CountryFlags.GetImageResourceIdByCultureInfoName, with TypedConvert forwarding to a private
 * helper.
 */
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class CultureInfoNameToFlagImageIdConverter : ValueConverter<string, int?>
    {
        public static readonly CultureInfoNameToFlagImageIdConverter Instance = new CultureInfoNameToFlagImageIdConverter();

        private CultureInfoNameToFlagImageIdConverter() {}

        protected override int? TypedConvert(string value, object parameter)
        {
            return Convert(value);
        }

        /// <summary>
        /// The string goes to the culture-name lookup; null returns null before CountryFlags is
        /// called.
        /// </summary>
        private static int? Convert(string countryCode)
        {
            if (countryCode == null)
            {
                return null;
            }

            var imageResourceIdByCultureInfoName = CountryFlags.GetImageResourceIdByCultureInfoName(countryCode);
            return imageResourceIdByCultureInfoName;
        }
    }
}
