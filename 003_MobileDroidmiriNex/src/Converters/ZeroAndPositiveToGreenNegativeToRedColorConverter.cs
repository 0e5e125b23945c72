/*
 * Colors a decimal by its sign and returns a color resource id.
 */
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class ZeroAndPositiveToGreenNegativeToRedColorConverter : ValueConverter<decimal, int>
	{
		public static readonly ZeroAndPositiveToGreenNegativeToRedColorConverter Instance = new
			ZeroAndPositiveToGreenNegativeToRedColorConverter();

		private ZeroAndPositiveToGreenNegativeToRedColorConverter()
		{
		}

		protected override int TypedConvert(decimal value, object d)
		{
			// Zero counts as non-negative, so 0m gives trade_blue and -0.01m gives trade_red.
			return value >= 0
				? Resource.Color.trade_blue
				: Resource.Color.trade_red;
		}
	}
}
