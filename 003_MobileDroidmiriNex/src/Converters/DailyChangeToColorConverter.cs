/*
 * Turns a symbol's price deviation into an Android text color. Convert uses the chart hint color
 * when there is no value; otherwise it picks the positive or negative resource by sign and lets
 * SymbolStateToTextColorConverter choose the final color from the symbol state and that resource.
 * ConvertWithTheme instead returns the theme's half-transparent menu label color when the value is
 * missing or the symbol is disabled or in a market break.
 */
using Android.Graphics;
using Common.Domain.Symbols;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Symbols.Info;
using System;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class DailyChangeToColorConverter : ValueConverter<ISymbolPriceDeviation, Color>
	{
		public static readonly DailyChangeToColorConverter Instance = new DailyChangeToColorConverter();

		private DailyChangeToColorConverter()
		{
		}

		protected override Color TypedConvert(ISymbolPriceDeviation value, object parameter)
		{
			return Convert(value);
		}

		public static Color Convert(ISymbolPriceDeviation value)
		{
			if (!value.Value.HasValue)
			{
				return ColorExtensions.ColorFromResourceId(Resource.Color.chart_hint);
			}

			// Zero counts as negative because CompareTo(0) returns 0, which is not greater than 0.
			// A change of 1.5 compares as positive and takes positive_value.
			var percentChangeColor = value.Value?.CompareTo(0) > 0
				? Resource.Color.positive_value
				: Resource.Color.negative_value;

			return SymbolStateToTextColorConverter.ConvertStatic(value.SymbolState, percentChangeColor);
		}

		public static Color ConvertWithTheme(ISymbolPriceDeviation value, IChartColorConfiguration configuration)
		{
			var defaultColor = configuration.MenuLabelForeground_HalfTransparent.ToAndroidColor();

			if (!value.Value.HasValue)
			{
				return defaultColor;
			}

			var percentChangeColor = value.Value?.CompareTo(0) > 0
				? Resource.Color.positive_value
				: Resource.Color.negative_value;

			if (value.SymbolState.IsSymbolDisabledOrMarketBreak())
			{
				return defaultColor;
			}

			return ColorExtensions.ColorFromResourceId(percentChangeColor);
		}
	}
}
