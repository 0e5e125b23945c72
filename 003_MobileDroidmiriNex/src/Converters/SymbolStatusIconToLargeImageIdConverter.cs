/*
 * Takes a status icon kind directly, not a symbol state, and maps each of the seven kinds to a
 * drawable from the 128-suffixed set, matching SymbolStateToImageIdConverter case by case.
 */
using Common.Domain.Symbols;
using Core.Binding.Converters;
using System;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class SymbolStatusIconToLargeImageIdConverter : ValueConverter<SymbolStatusIcon, int>
	{
		public static readonly SymbolStatusIconToLargeImageIdConverter Instance = new SymbolStatusIconToLargeImageIdConverter();

		protected override int TypedConvert(SymbolStatusIcon value, object parameter)
		{
			return Convert(value);
		}

		public static int Convert(SymbolStatusIcon value)
		{
			switch (value)
			{
				case SymbolStatusIcon.Volatility:
					return Resource.Drawable.status_volatility_128;
				case SymbolStatusIcon.Upcoming:
					return Resource.Drawable.status_upcoming_128;
				case SymbolStatusIcon.General:
					return Resource.Drawable.status_general_128;
				case SymbolStatusIcon.Disabled:
					return Resource.Drawable.status_disabled_128;
				case SymbolStatusIcon.Maintenance:
					return Resource.Drawable.status_maintenance_128;
				case SymbolStatusIcon.Closed:
					// As in the 64 set, Closed uses the normal image.
					return Resource.Drawable.status_normal_128;
				case SymbolStatusIcon.MarketBreak:
					return Resource.Drawable.status_inactive_128;
				default:
					// Values outside the seven kinds throw ArgumentOutOfRangeException.
					throw new ArgumentOutOfRangeException(nameof(value));
			}
		}
	}
}
