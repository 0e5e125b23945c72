/*
 * Returns the color resource id for a trade side, or the secondary icon color when the side is
 * disabled.
 */
using System;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Converters
{
	public static class TradeSideToColorResourceIdConverter
	{
		public static int Convert(TradeSide value, bool enabled = true)
		{
			// The enabled check runs first, so a disabled call returns grey even for a side that
			// would otherwise throw.
			if (!enabled)
			{
				return Resource.Color.text_icon_secondary;
			}

			switch (value)
			{
				case TradeSide.Buy:
					return Resource.Color.trade_blue;
				case TradeSide.Sell:
					return Resource.Color.trade_red;
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
