/*
 * Quote-formatting converter that supplies an empty SpannableString as the base class's
 * NoValueToConvertSpannableString, exposed as one shared Instance.
 */
using Android.Text;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class MarketDepthQuoteToFormattedStringConverter : QuoteToFormattedStringConverter
    {
        public static MarketDepthQuoteToFormattedStringConverter Instance { get; } = new MarketDepthQuoteToFormattedStringConverter();

        protected override SpannableString NoValueToConvertSpannableString { get; } = new SpannableString("");

        /// <summary>
        /// Private so Instance stays the only one.
        /// </summary>
        private MarketDepthQuoteToFormattedStringConverter() {}
    }
}
