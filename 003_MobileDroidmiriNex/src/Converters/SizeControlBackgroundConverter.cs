using Common.Domain.Application.Themes;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	/// <summary>
	/// The size field's background for the theme: the light one for Light, the dark one for any
	/// other theme.
	/// </summary>
	public sealed class SizeControlBackgroundConverter : ValueConverter<Theme, int>
	{
		public static readonly SizeControlBackgroundConverter Instance = new SizeControlBackgroundConverter();

		private SizeControlBackgroundConverter()
		{
		}

		protected override int TypedConvert(Theme value, object parameter)
		{
			return value == Theme.Light
				? Resource.Drawable.size_control_background_light
				: Resource.Drawable.size_control_background_dark;
		}
	}
}
