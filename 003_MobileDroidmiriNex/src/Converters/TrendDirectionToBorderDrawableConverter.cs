/*
 * Picks a border drawable for a trend control. A disabled control gets the disabled border; Down
 * gets the sell border; Up, Equal, Undefined and null all get the buy border. Any other value
 * throws.
 */
using Common.Domain.Symbols.Trend;
using System;

namespace Mobile.Droid.miriNex.Converters
{
	public static class TrendDirectionToBorderDrawableConverter
	{
		public static Int32 Convert(TrendDirection? value, Boolean enabled)
		{
			if (!enabled)
			{
				return Resource.Drawable.toggleControl_disabled_border;
			}

			switch (value)
			{
				case TrendDirection.Up:
					return Resource.Drawable.buy_border;
				case TrendDirection.Down:
					return Resource.Drawable.sell_border;
				case TrendDirection.Equal:
				case TrendDirection.Undefined: // No trend yet, as before the first quote.
				case null:
					return Resource.Drawable.buy_border;
			}

			throw new ArgumentOutOfRangeException(nameof(value), value, null);
		}
	}
}
