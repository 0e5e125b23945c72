using System.Globalization;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    /// <summary>
    /// The flag images, drawables named flag_ and the lower-case two-letter country code.
    /// </summary>
    public static class CountryFlags
    {
        /// <summary>
        /// The flag of a country code such as "US"; null when there is no flag for it.
        /// </summary>
        public static int? GetImageResourceIdByCountryCode(string countryCode)
        {
            var field = typeof(Resource.Drawable).GetField("flag_" + countryCode.ToLowerInvariant());
            return (int?)field?.GetValue(null);
        }

        /// <summary>
        /// The flag of a culture's country, e.g. of "en-GB"; null for a neutral or unknown culture.
        /// </summary>
        public static int? GetImageResourceIdByCultureInfoName(string cultureInfoName)
        {
            try
            {
                return GetImageResourceIdByCountryCode(new RegionInfo(cultureInfoName).TwoLetterISORegionName);
            }
            catch (System.ArgumentException)
            {
                return null;
            }
        }
    }
}
