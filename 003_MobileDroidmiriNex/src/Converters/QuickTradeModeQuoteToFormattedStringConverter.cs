/*
 * Quick trade mode variant of QuoteToFormattedStringConverter that sizes by ratio: the main part
 * keeps the text size (1.0) and the trailing digits shrink to 0.6.
 */
using Android.Text;
using Android.Text.Style;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class QuickTradeModeQuoteToFormattedStringConverter : QuoteToFormattedStringConverter
	{
		public static readonly QuickTradeModeQuoteToFormattedStringConverter Instance = new QuickTradeModeQuoteToFormattedStringConverter();

		protected override MetricAffectingSpan MainSpan { get; } = new RelativeSizeSpan(1f);

		protected override MetricAffectingSpan PipsSpan { get; } = new RelativeSizeSpan(0.6f);

		private QuickTradeModeQuoteToFormattedStringConverter()
		{
		}
	}
}
