/*
 * Maps a trade side to its chart market-order icon, blue for Buy and red for Sell, the same icons
 * TradeSideAndOrderTypeToImageIdConverter falls back to.
 */
using System;
using Common.Domain.Traders;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TradeSideToImageIdConverter : ValueConverter<TradeSide, int>
	{
		public static readonly TradeSideToImageIdConverter Instance = new TradeSideToImageIdConverter();

		protected override int TypedConvert(TradeSide value, object parameter)
		{
			// Values other than Buy and Sell throw ArgumentOutOfRangeException.
			switch (value)
			{
				case TradeSide.Buy: return Resource.Drawable.chart_blue_market;
				case TradeSide.Sell: return Resource.Drawable.chart_red_market;
				default: throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
