/*
 * Shows a view only when the bound enum value contains the flag passed as the binding parameter,
 * and sets it to Gone otherwise. BindingName holds the target property name.
 */
using Android.Views;
using Core.Binding.Converters;
using Core.Framework.Extension.Extensions;
using System;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class HasFlagToVisibleOtherwiseToGoneConverter : ValueConverter<object, ViewStates>
	{
		public const string BindingName = "Visibility";

		public static readonly HasFlagToVisibleOtherwiseToGoneConverter Instance = new HasFlagToVisibleOtherwiseToGoneConverter();

		private HasFlagToVisibleOtherwiseToGoneConverter()
		{
		}

		protected override ViewStates TypedConvert(object value, object parameter)
		{
			return ConvertStatic(value, parameter.NotNull());
		}

		public static ViewStates ConvertStatic(object value, object flag)
		{
			// Both arguments are cast to Enum, so a non-enum value throws; for example, a value of
			// Read|Write with flag Write gives Visible.
			return ((Enum)value).HasFlag((Enum)flag)
				? ViewStates.Visible
				: ViewStates.Gone;
		}
	}
}
