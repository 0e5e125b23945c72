/*
 * Picks the deal arrow drawable for a trade side: chart_arrow_green for Buy and chart_arrow_red
 * for Sell.
 */
using Common.Domain.Traders;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TradeSideToDealImageIdConverter : ValueConverter<TradeSide, int>
	{
		public static readonly TradeSideToDealImageIdConverter Instance = new TradeSideToDealImageIdConverter();

		protected override int TypedConvert(TradeSide value, object parameter)
		{
			// Any other value throws ArgumentOutOfRangeException rather than falling back to a
			// default arrow.
			switch (value)
			{
				case TradeSide.Buy:
					return Resource.Drawable.chart_arrow_green;

				case TradeSide.Sell:
					return Resource.Drawable.chart_arrow_red;

				default:
					throw new System.ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
