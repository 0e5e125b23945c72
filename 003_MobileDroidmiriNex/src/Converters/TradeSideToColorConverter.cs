/*
 * Converts a trade side into an Android Color through the ToColor extension, both as a binding
 * converter and through the static Convert for code that needs the color directly.
 */
using Android.Graphics;
using Common.Domain.Traders;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TradeSideToColorConverter : ValueConverter<TradeSide, Color>
	{
		public static readonly TradeSideToColorConverter Instance = new TradeSideToColorConverter();

		private TradeSideToColorConverter()
		{
		}

		protected override Color TypedConvert(TradeSide value, object parameter)
		{
			// The parameter is ignored, so bindings and direct calls give the same color.
			return Convert(value);
		}

		public static Color Convert(TradeSide value)
		{
			return value.ToColor();
		}
	}
}
