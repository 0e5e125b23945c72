/*
 * Maps a bool error flag to a color resource id rather than a resolved color: true gives
 * trade_red, false the secondary text color.
 */
using Android.Graphics;
using Core.Binding.Converters;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class BoolToErrorColorConverter : ValueConverter<bool, int>
	{
		public static readonly BoolToErrorColorConverter Instance = new BoolToErrorColorConverter();

		private BoolToErrorColorConverter()
		{
		}

		protected override int TypedConvert(bool value, object parameter)
		{
			// Only the flag decides the result, and the binding parameter plays no part in it.
			return value
				? Resource.Color.trade_red
				: Resource.Color.other_text_secondary;
		}
	}
}
