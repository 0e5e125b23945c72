/*
 * Maps a volatility level to its chart icon id, with a static Convert that serves both bindings
 * and direct callers.
 */
using System;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class VolatilityToImageIdConverter : ValueConverter<int?, int?>
	{
		public static readonly VolatilityToImageIdConverter Instance = new VolatilityToImageIdConverter();

		private VolatilityToImageIdConverter()
		{
		}

		protected override int? TypedConvert(int? volatility, object parameter)
		{
			return Convert(volatility);
		}

		public static int? Convert(int? volatility)
		{
			// A missing value is treated like level 0 and gets the low icon.
			if (!volatility.HasValue)
			{
				return Resource.Drawable.chart_volatility_low;
			}

			// Levels 0 to 3 map to low, medium, high and unavailable, while any other number, such
			// as 4 or -1, matches no case and throws ArgumentOutOfRangeException.
			switch (volatility)
			{
				case 0:
					return Resource.Drawable.chart_volatility_low;
				case 1:
					return Resource.Drawable.chart_volatility_medium;
				case 2:
					return Resource.Drawable.chart_volatility_high;
				case 3:
					return Resource.Drawable.chart_volatility_unavailable;
			}

			throw new ArgumentOutOfRangeException($"Cannot find icon for volatility {volatility}");
		}
	}
}
