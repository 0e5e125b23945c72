/*
 * Picks a color resource id, not a drawable, for selectable chart icons according to the theme.
 */
using Common.Domain.Application.Themes;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class ThemeToChartSelectableIconResourceIdConverter : ValueConverter<Theme, int>
	{
		public static readonly ThemeToChartSelectableIconResourceIdConverter Instance =
			new ThemeToChartSelectableIconResourceIdConverter();

		private ThemeToChartSelectableIconResourceIdConverter()
		{
		}

		protected override int TypedConvert(Theme value, object d)
		{
			// Theme.Light maps to the light action bar color, and all other themes fall back to
			// chart_selectable.
			return value == Theme.Light
				? Resource.Color.chart_selectable_action_bar_light
				: Resource.Color.chart_selectable;
		}
	}
}
