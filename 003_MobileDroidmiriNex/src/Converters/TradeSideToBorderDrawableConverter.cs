/*
 * Picks the border drawable for a buy or sell control. A disabled control gets the disabled border
 * whatever its side; otherwise Buy and Sell get their own borders, and any other side throws.
 */
using Common.Domain.Traders;
using System;

namespace Mobile.Droid.miriNex.Converters
{
	public static class TradeSideToBorderDrawableConverter
	{
		public static int Convert(TradeSide value, bool enabled = true)
		{
			if (!enabled)
			{
				return Resource.Drawable.toggleControl_disabled_border;
			}

			switch (value)
			{
				case TradeSide.Buy:
					return Resource.Drawable.buy_border;
				case TradeSide.Sell:
					return Resource.Drawable.sell_border;
			}

			throw new ArgumentOutOfRangeException(nameof(value), value, null);
		}
	}
}
