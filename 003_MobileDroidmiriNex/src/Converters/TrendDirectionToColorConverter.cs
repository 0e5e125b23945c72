/*
 * Maps a trend direction to a color resource id: Up gives the positive color, Down the negative
 * one, and Equal the default label color.
 */
using Common.Domain.Symbols.Trend;
using Core.Binding.Converters;
using System;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TrendDirectionToColorConverter : ValueConverter<TrendDirection, Int32>
	{
		public static readonly TrendDirectionToColorConverter Instance = new TrendDirectionToColorConverter();

		private TrendDirectionToColorConverter()
		{
		}
		
		protected override Int32 TypedConvert(TrendDirection value, Object parameter)
		{
			switch (value)
			{
				case TrendDirection.Up:
					return Resource.Color.positive_value;
				case TrendDirection.Down:
					return Resource.Color.negative_value;
				case TrendDirection.Equal:
					return Resource.Color.label_default;
			}

			// Unlike the border and theme converters, Undefined has no case here and throws.
			throw new ArgumentOutOfRangeException(nameof(value), value, null);
		}
	}
}
