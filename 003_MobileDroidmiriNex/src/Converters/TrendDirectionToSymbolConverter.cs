/*
 * Turns a trend direction into an arrow glyph: an up triangle for Up, a down triangle for Down,
 * and an empty string for Equal, so no arrow is shown.
 */
using Common.Domain.Symbols.Trend;
using Core.Binding.Converters;
using System;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TrendDirectionToSymbolConverter : ValueConverter<TrendDirection, String>
	{
		public static readonly TrendDirectionToSymbolConverter Instance = new TrendDirectionToSymbolConverter();

		private TrendDirectionToSymbolConverter()
		{
		}

		protected override String TypedConvert(TrendDirection value, Object parameter)
		{
			return Convert(value);
		}

		public String Convert(TrendDirection value)
		{
			switch (value)
			{
				case TrendDirection.Up:
					return "▲";

				case TrendDirection.Down:
					return "▼";

				case TrendDirection.Equal:
					return String.Empty;
			}

			// Undefined, and any other value not listed, throws instead of returning text.
			throw new ArgumentOutOfRangeException(nameof(value), value, null);
		}
	}
}
