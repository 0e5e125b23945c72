/*
 * Colors a nullable decimal by its sign. Positive and negative values get their own colors; zero
 * and null get default_fore, or the color id passed as the parameter, which must be a boxed int.
 */
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class ValueSignToColorConverter : ValueConverter<decimal?, int>
	{
		public static readonly ValueSignToColorConverter Instance = new ValueSignToColorConverter();

		private ValueSignToColorConverter()
		{
		}

		protected override int TypedConvert(decimal? value, object parameter)
		{
			var defaultColor = Resource.Color.default_fore;

			if (parameter != null)
			{
				defaultColor = (int)parameter;
			}

			// A null value is false in both lifted comparisons, so it reaches the default color.
			if (value > 0)
			{
				return Resource.Color.positive_value;
			}

			if (value < 0)
			{
				return Resource.Color.negative_value;
			}

			return defaultColor;
		}
	}
}
