/*
 * Chooses the theme style for a trend control. When enabled is false it returns the disabled theme
 * whatever the direction; Down gets trend down; Up, Equal, Undefined and null get trend up; any
 * other value throws.
 */
using Common.Domain.Symbols.Trend;
using System;

namespace Mobile.Droid.miriNex.Converters
{
	public static class TrendDirectionToThemeConverter
	{
		public static int Convert(TrendDirection? value, bool enabled)
		{
			if (!enabled)
			{
				return Resource.Style.MiriNexTheme_DefaultThemeDisabled;
			}

			switch (value)
			{
				case TrendDirection.Up:
					return Resource.Style.MiriNexTheme_TrendUp;
				case TrendDirection.Down:
					return Resource.Style.MiriNexTheme_TrendDown;
				case TrendDirection.Equal:
				case TrendDirection.Undefined: // No trend yet, as before the first quote.
				case null:
					return Resource.Style.MiriNexTheme_TrendUp;
			}

			throw new ArgumentOutOfRangeException(nameof(value), value, null);
		}
	}
}
