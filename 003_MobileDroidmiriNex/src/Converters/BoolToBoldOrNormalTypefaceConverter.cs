/*
 * Turns a bound value into a bold or normal default typeface, exposed through one shared instance
 * because the constructor is private.
 */
using Android.Graphics;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class BoolToBoldOrNormalTypefaceConverter : ValueConverter<object, object>
	{
		public static readonly BoolToBoldOrNormalTypefaceConverter Instance = new BoolToBoldOrNormalTypefaceConverter();

		private BoolToBoldOrNormalTypefaceConverter()
		{
		}

		protected override object TypedConvert(object value, object parameter)
		{
			// object.Equals matches only a boxed true, so null, false or any non-bool value falls
			// through to Normal.
			return Typeface.DefaultFromStyle(object.Equals(value, true)
				? TypefaceStyle.Bold
				: TypefaceStyle.Normal);
		}
	}
}
