/*
 * Chooses a chart order icon from a pair of trade side and order type. TypedConvert reads both
 * fields and lets the side pick the blue (buy) or red (sell) helper. The helper then picks the
 * icon shape by order type.
 */
using System;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Core.Binding.Converters;
using Mobile.ViewModels.Apps.TradeApp.Orders;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TradeSideAndOrderTypeToImageIdConverter : ValueConverter<TradeSideAndOrderType, int>
	{
		public static readonly TradeSideAndOrderTypeToImageIdConverter Instance
			= new TradeSideAndOrderTypeToImageIdConverter();

		protected override int TypedConvert(TradeSideAndOrderType value, object parameter)
		{
			TradeSide tradeSide = value.TradeSide;
			OrderType orderType = value.OrderType;
			// An unknown side throws ArgumentOutOfRangeException, but an unknown order type never
			// throws.
			switch (tradeSide)
			{
				case TradeSide.Buy:
					return GetImageIdForBuy(orderType);

				case TradeSide.Sell:
					return GetImageIdForSell(orderType);

				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Order types other than Limit, Stop and StopLimit fall back to the market icon, so for
		/// example Sell with any other type gives chart_red_market.
		/// </summary>
		private static int GetImageIdForSell(OrderType orderType)
		{
			switch (orderType)
			{
				case OrderType.Limit:
					return Resource.Drawable.chart_red_limit;

				case OrderType.Stop:
					return Resource.Drawable.chart_red_stop;

				case OrderType.StopLimit:
					return Resource.Drawable.chart_red_stop_limit;

				default:
					return Resource.Drawable.chart_red_market;
			}
		}

		/// <summary>
		/// Mirrors the sell helper with blue drawables, so for example Buy with Stop gives
		/// chart_blue_stop.
		/// </summary>
		private static int GetImageIdForBuy(OrderType orderType)
		{
			switch (orderType)
			{
				case OrderType.Limit:
					return Resource.Drawable.chart_blue_limit;

				case OrderType.Stop:
					return Resource.Drawable.chart_blue_stop;

				case OrderType.StopLimit:
					return Resource.Drawable.chart_blue_stop_limit;

				default:
					return Resource.Drawable.chart_blue_market;
			}
		}
	}
}
