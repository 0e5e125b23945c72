/*
 * Picks the selectable background drawable for the chart tools panel according to the current
 * theme.
 */
using Common.Domain.Application.Themes;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter : ValueConverter<Theme, int>
	{
		public static readonly ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter Instance =
			new ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter();

		private ThemeToChartSelectableBackgroundOnToolsPanelResourceIdConverter()
		{
		}

		protected override int TypedConvert(Theme value, object d)
		{
			// Only Theme.Light gets the light selector, and every other theme uses
			// chart_draw_selector. The parameter d is ignored.
			return value == Theme.Light
				? Resource.Drawable.chart_draw_selector_light
				: Resource.Drawable.chart_draw_selector;
		}
	}
}
