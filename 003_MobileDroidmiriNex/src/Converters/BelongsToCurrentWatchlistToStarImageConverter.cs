/*
 * Picks the star drawable from whether a symbol belongs to the current watchlist: true gives the
 * favourite icon and false the not-favourite one. Bindings use the shared instance, and other code
 * can call the static Convert directly.
 */
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class BelongsToCurrentWatchlistToStarImageConverter : ValueConverter<bool, int>
	{
		public static readonly BelongsToCurrentWatchlistToStarImageConverter Instance = new BelongsToCurrentWatchlistToStarImageConverter();

		private BelongsToCurrentWatchlistToStarImageConverter()
		{
		}

		protected override int TypedConvert(bool value, object parameter)
		{
			return Convert(value);
		}

		public static int Convert(bool value)
		{
			return value ? Resource.Drawable.ic_manage_favourites : Resource.Drawable.ic_manage_not_favourites;
		}
	}
}
