/*
 * Produces the chart arrow bitmap for a trade side, blue for Buy and red for Sell, fetched through
 * BitmapCache with the caller's context.
 */
using System;
using Android.Content;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Views.Chart;

namespace Mobile.Droid.miriNex.Converters
{
	public static class TradeSideToArrowImageConverter
	{
		public static Android.Graphics.Bitmap ToBitmap(Context context, TradeSide tradeSide)
		{
			var resourceId = GetResourceId(tradeSide);
			return BitmapCache.GetByVectorResourceId(context, resourceId);
		}

		private static int GetResourceId(TradeSide value)
		{
			// Sides other than Buy and Sell throw ArgumentOutOfRangeException before any bitmap
			// lookup happens.
			switch (value)
			{
				case TradeSide.Buy:
					return Resource.Drawable.chart_blue_arrow;
				case TradeSide.Sell:
					return Resource.Drawable.chart_red_arrow;
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
