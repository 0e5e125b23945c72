/*
 * Scales a percentage from 0 to 100 into an alpha component from 0 to 255.
 */
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class PercentToColorAlphaConverter : ValueConverter<int, int>
	{
		public static readonly PercentToColorAlphaConverter Instance = new PercentToColorAlphaConverter();

		private PercentToColorAlphaConverter()
		{
		}

		protected override int TypedConvert(int percent, object parameter)
		{
			// Integer division truncates: 50 gives 12750/100 = 127 and 100 gives 255. For very
			// large inputs the checked multiply throws OverflowException rather than wrapping.
			return checked(percent * 255) / 100;
		}
	}
}
