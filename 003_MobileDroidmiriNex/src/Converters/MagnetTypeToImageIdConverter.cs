using Common.Domain.Drawings.Magnet;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	/// <summary>
	/// The magnet tile's icon: a plain magnet when off, and one glyph for each strength.
	/// </summary>
	public sealed class MagnetTypeToImageIdConverter : ValueConverter<MagnetType, int>
	{
		public static readonly MagnetTypeToImageIdConverter Instance = new MagnetTypeToImageIdConverter();

		private MagnetTypeToImageIdConverter()
		{
		}

		protected override int TypedConvert(MagnetType value, object d)
		{
			return value == MagnetType.Strong ? Resource.Drawable.ic_chart_magnet_strong
				: value == MagnetType.Weak ? Resource.Drawable.ic_chart_magnet_weak
				: Resource.Drawable.ic_chart_magnet;
		}
	}
}
