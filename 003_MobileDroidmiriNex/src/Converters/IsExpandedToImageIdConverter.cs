/*
 * Picks the dropdown arrow drawable: false gives the collapsed image and true gives the expanded
 * one, through a shared instance.
 */
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class IsExpandedToImageIdConverter : ValueConverter<bool, int>
	{
		public static readonly IsExpandedToImageIdConverter Instance = new IsExpandedToImageIdConverter();

		protected override int TypedConvert(bool value, object parameter)
		{
			return !value
				? Resource.Drawable.dropdown_collapsed
				: Resource.Drawable.dropdown_expanded;
		}
	}
}
