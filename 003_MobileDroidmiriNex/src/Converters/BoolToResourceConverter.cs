/*
 * Picks one of two integer resources for a bool, and the binding parameter supplies both
 * candidates instead of fixed values in code.
 */
using System;
using Core.Binding.Converters;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class BoolToResourceConverter : ValueConverter<bool, int>
    {
		public static readonly BoolToResourceConverter Instance = new BoolToResourceConverter();

		private BoolToResourceConverter()
		{
		}

		protected override int TypedConvert(bool value, object parameter)
		{
			// Any parameter that is not a BoolToIntConverterValues, null included, ends in
			// ArgumentNullException before the flag is read.
			var resources = parameter as BoolToIntConverterValues;
			if (resources == null)
			{
				throw new ArgumentNullException(nameof(resources));
			}

			return value
				? resources.TrueValue
				: resources.FalseValue;
		}
	}
}
