/*
 * Converts the cross-platform Core Color into an Android graphics Color for bindings, with the
 * ToAndroidColor extension doing the work.
 */
using Core.Binding.Converters;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class PclColorToAndroidColorConverter : ValueConverter<Color, global::Android.Graphics.Color>
	{
		public static readonly PclColorToAndroidColorConverter Instance = new PclColorToAndroidColorConverter();

		private PclColorToAndroidColorConverter()
		{
		}

		protected override global::Android.Graphics.Color TypedConvert(Color value, object parameter)
		{
			// The parameter is unused, so the result depends only on the source color.
			return value.ToAndroidColor();
		}
	}
}
