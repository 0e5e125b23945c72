/*
 * Maps each chart option to its drawable icon with a fixed switch. The converter parameter is
 * ignored, and the single Instance is shared.
 */
using System;
using Core.Binding.Converters;
using Mobile.ViewModels.Chart;

namespace Mobile.Droid.miriNex.Converters
{
	/// <summary>
	/// The icon of an options sheet tile, by the option it switches.
	/// </summary>
	public sealed class ChartOptionToImageIdConverter : ValueConverter<ChartOption, int>
	{
		public static readonly ChartOptionToImageIdConverter Instance = new ChartOptionToImageIdConverter();

		private ChartOptionToImageIdConverter()
		{
		}

		protected override int TypedConvert(ChartOption value, object d)
		{
			// There is one case per option, thirteen in all. Any value without a case throws
			// ArgumentOutOfRangeException, so every ChartOption member needs its own line here
			// before its tile can show an icon.
			switch (value)
			{
				case ChartOption.InvertMainChartBackgroundColor: return Resource.Drawable.ic_chart_option_dark_theme;
				case ChartOption.AskLine: return Resource.Drawable.ic_chart_option_ask_line;
				case ChartOption.BidLine: return Resource.Drawable.ic_chart_option_bid_line;
				case ChartOption.Positions: return Resource.Drawable.ic_chart_option_positions;
				case ChartOption.Orders: return Resource.Drawable.ic_chart_option_orders;
				case ChartOption.PeriodSeparators: return Resource.Drawable.ic_chart_option_period_separators;
				case ChartOption.TickVolume: return Resource.Drawable.ic_chart_option_tick_volume;
				case ChartOption.Targets: return Resource.Drawable.ic_chart_option_targets;
				case ChartOption.PriceAlerts: return Resource.Drawable.ic_chart_option_price_alerts;
				case ChartOption.Grid: return Resource.Drawable.ic_chart_option_grid;
				case ChartOption.Vibration: return Resource.Drawable.ic_chart_option_vibration;
				case ChartOption.ManualDrawing: return Resource.Drawable.ic_chart_option_manual_drawing;
				case ChartOption.IndicatorTitles: return Resource.Drawable.ic_chart_option_indicator_titles;
				default: throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
