/*
 * Resolves a pending order's kind and side into a chart bitmap for drawing code that holds an
 * Android context, outside the binding converter base. ToBitmap maps the enum to a vector drawable
 * id and then passes that id and the context to BitmapCache. Buy variants use blue drawables and
 * sell variants use red ones.
 */
using System;
using Android.Content;
using Android.Graphics;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.ViewModels.Chart.Trades.PendingOrders;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class OrderTypeWithTradeSideToImageConverter
	{
		public static Bitmap ToBitmap(Context context, PendingOrderTypeWithTradeSide value)
		{
			int resourceId = GetResourceId(value);
			return BitmapCache.GetByVectorResourceId(context, resourceId);
        }

		/// <summary>
		/// Six kinds are mapped, and any other enum value throws ArgumentOutOfRangeException, so a
		/// kind without a case here cannot be drawn.
		/// </summary>
		private static int GetResourceId(PendingOrderTypeWithTradeSide value)
		{
			switch (value)
			{
				case PendingOrderTypeWithTradeSide.Buy:
					return Resource.Drawable.chart_blue_limit;

				case PendingOrderTypeWithTradeSide.Sell:
					return Resource.Drawable.chart_red_limit;

				case PendingOrderTypeWithTradeSide.BuyStop:
					return Resource.Drawable.chart_blue_stop;

				case PendingOrderTypeWithTradeSide.SellStop:
					return Resource.Drawable.chart_red_stop;

				case PendingOrderTypeWithTradeSide.BuyStopLimit:
					return Resource.Drawable.chart_blue_stop_limit;

				case PendingOrderTypeWithTradeSide.SellStopLimit:
					return Resource.Drawable.chart_red_stop_limit;

				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
