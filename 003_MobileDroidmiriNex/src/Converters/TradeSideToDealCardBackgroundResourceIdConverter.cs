/*
 * Selects the deal card background drawable for a trade side, with a separate background for buy
 * and for sell.
 */
using Android.Content;
using Common.Domain.Traders;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TradeSideToDealCardBackgroundResourceIdConverter : ValueConverter<TradeSide, int>
	{
		public static readonly TradeSideToDealCardBackgroundResourceIdConverter Instance = new TradeSideToDealCardBackgroundResourceIdConverter();

		protected override int TypedConvert(TradeSide value, object parameter)
		{
			// Only Buy and Sell are mapped, and other values throw ArgumentOutOfRangeException.
			// Because the constructor is public, instances other than Instance can also be
			// created.
			switch (value)
			{
				case TradeSide.Buy: return Resource.Drawable.chart_deal_card_background_buy;
				case TradeSide.Sell: return Resource.Drawable.chart_deal_card_background_sell;
				default: throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
