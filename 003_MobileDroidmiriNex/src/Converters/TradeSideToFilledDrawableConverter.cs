/*
 * Chooses the flip button drawable from the trade side, the enabled state and the theme.
 */
using Common.Domain.Application.Themes;
using Common.Domain.Traders;

namespace Mobile.Droid.miriNex.Converters
{
	public static class TradeSideToFilledDrawableConverter
	{
		public static int Convert(TradeSide tradeSide, bool enabled, Theme theme)
		{
			// The light-theme check has to come before the generic disabled case, and a disabled
			// state always overrides the side.
			if (!enabled && theme == Theme.Light)
			{
				return Resource.Drawable.common_flip_light_disabled;
			}

			if (!enabled)
			{
				return Resource.Drawable.common_flip_disabled;
			}

			// When enabled, any side that is not Buy gets the red drawable.
			return tradeSide == TradeSide.Buy
				? Resource.Drawable.common_flip_blue
				: Resource.Drawable.common_flip_red;
		}
	}
}
