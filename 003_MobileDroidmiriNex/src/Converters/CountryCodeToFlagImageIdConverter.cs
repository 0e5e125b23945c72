/*
 * Turns a country code into a nullable flag drawable id by delegating to
 * CountryFlags.GetImageResourceIdByCountryCode; TypedConvert just forwards to the static Convert.
 */
using System;
using Core.Binding.Converters;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class CountryCodeToFlagImageIdConverter : ValueConverter<string, int?>
    {
        public static readonly CountryCodeToFlagImageIdConverter Instance = new CountryCodeToFlagImageIdConverter();

        private CountryCodeToFlagImageIdConverter() {}

        protected override int? TypedConvert(string value, object parameter)
        {
            return Convert(value);
        }

        /// <summary>
        /// Public and static so code outside bindings can use the same lookup; a null code returns
        /// null without calling CountryFlags.
        /// </summary>
        public static int? Convert(string countryCode)
        {
            if (countryCode == null)
            {
                return null;
            }

            var imageResourceIdByCountryCode = CountryFlags.GetImageResourceIdByCountryCode(countryCode);
            return imageResourceIdByCountryCode;
        }
    }
}
