/*
 * Turns a symbol's state into a status drawable id from the 64-suffixed set in two steps.
 * ToSymbolStatusIcon first reduces the state to one status icon kind, then the switch maps each of
 * the seven kinds to its image.
 */
using Common.Domain.Symbols;
using Core.Binding.Converters;
using System;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class SymbolStateToImageIdConverter : ValueConverter<SymbolState, Int32>
	{
		public static readonly SymbolStateToImageIdConverter Instance = new SymbolStateToImageIdConverter();

		private SymbolStateToImageIdConverter()
		{
		}

		protected override Int32 TypedConvert(SymbolState value, Object parameter)
		{
			return Convert(value);
		}

		public static Int32 Convert(SymbolState value)
		{
			var symbolStatusIcon = value.ToSymbolStatusIcon();

			switch (symbolStatusIcon)
			{
				case SymbolStatusIcon.Volatility:
					return Resource.Drawable.status_volatility_64;
				case SymbolStatusIcon.Upcoming:
					return Resource.Drawable.status_upcoming_64;
				case SymbolStatusIcon.General:
					return Resource.Drawable.status_general_64;
				case SymbolStatusIcon.Disabled:
					return Resource.Drawable.status_disabled_64;
				case SymbolStatusIcon.Maintenance:
					return Resource.Drawable.status_maintenance_64;
				case SymbolStatusIcon.Closed:
					// Closed uses the normal status image, and MarketBreak uses the inactive one.
					return Resource.Drawable.status_normal_64;
				case SymbolStatusIcon.MarketBreak:
					return Resource.Drawable.status_inactive_64;
			}

			// Only an icon kind outside the seven cases reaches this line; the exception names the
			// icon, not the original state.
			throw new ArgumentOutOfRangeException(nameof(symbolStatusIcon));
		}
	}
}
