/*
 * Formats a quote's price as a spannable string. The leading part uses MainSpan and the last
 * PointDigits characters use PipsSpan; subclasses can replace both spans. A missing quote gives a
 * dash. TypedConvert calls ToString on the result, so bindings receive the text without the spans.
 */
using Android.Text;
using Android.Text.Style;
using Common.Domain.Symbols.Quotes;
using Core.Binding.Converters;
using System;

namespace Mobile.Droid.miriNex.Converters
{
	public class QuoteToFormattedStringConverter : ValueConverter<Quote?, String>
	{
        public static readonly QuoteToFormattedStringConverter Instance = new QuoteToFormattedStringConverter();

		protected virtual MetricAffectingSpan MainSpan { get; } = new AbsoluteSizeSpan(16, true);

		protected virtual MetricAffectingSpan PipsSpan { get; } = new AbsoluteSizeSpan(12, true);

		protected virtual SpannableString NoValueToConvertSpannableString { get; } = new SpannableString("-");

		protected QuoteToFormattedStringConverter()
		{
		}

		protected override String TypedConvert(Quote? value, Object parameter)
		{
			return Convert(value).ToString();
		}

		public ISpannable Convert(Quote? value)
		{
			if (!value.HasValue)
			{
				return NoValueToConvertSpannableString;
			}

			var quote = value.Value;

			var quoteString = quote.GetFormattedPrice();
			var resultString = new SpannableString(quoteString);

			// For a formatted price of 1.23456 with PointDigits 3, pipsPosition is 7 - 3 = 4, so
			// "1.23" gets MainSpan and "456" gets PipsSpan.
			var pipsPosition = quoteString.Length - quote.DigitsInfo.PointDigits;

			resultString.SetSpan(MainSpan, 0, pipsPosition, SpanTypes.ExclusiveExclusive);
			resultString.SetSpan(PipsSpan, pipsPosition, quoteString.Length, SpanTypes.ExclusiveExclusive);

			return resultString;
		}
	}
}
