/*
 * Maps a trade side to the semi-transparent buy or sell border drawable. The static Convert serves
 * direct callers, and bindings reach it through TypedConvert.
 */
using Common.Domain.Traders;
using Core.Binding.Converters;
using System;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TradeSideToSemiTransparentBorderDrawableConverter : ValueConverter<TradeSide, Int32>
	{
		public static readonly TradeSideToSemiTransparentBorderDrawableConverter Instance = new TradeSideToSemiTransparentBorderDrawableConverter();

		private TradeSideToSemiTransparentBorderDrawableConverter()
		{
		}

		public static Int32 Convert(TradeSide value)
		{
			switch (value)
			{
				case TradeSide.Buy:
					return Resource.Drawable.buy_border_semi_transparent;
				case TradeSide.Sell:
					return Resource.Drawable.sell_border_semi_transparent;
			}

			// Unlike TradeSideToBorderDrawableConverter, there is no disabled case; any side other
			// than Buy or Sell throws ArgumentOutOfRangeException.
			throw new ArgumentOutOfRangeException(nameof(value), value, null);
		}

		protected override Int32 TypedConvert(TradeSide value, Object parameter)
		{
			return Convert(value);
		}
	}
}
