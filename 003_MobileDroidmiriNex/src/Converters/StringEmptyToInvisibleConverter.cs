/*
 * Sets a view to Gone when the bound string is null, empty or only whitespace
 * (String.IsNullOrWhiteSpace), and Visible otherwise.
 */
using Android.Views;
using Core.Binding.Converters;
using System;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class StringEmptyToInvisibleConverter : ValueConverter<String, ViewStates>
	{
		public static readonly StringEmptyToInvisibleConverter Instance = new StringEmptyToInvisibleConverter();

		private StringEmptyToInvisibleConverter()
		{
		}

		protected override ViewStates TypedConvert(String value, object parameter)
		{
			return String.IsNullOrWhiteSpace(value) ? ViewStates.Gone : ViewStates.Visible;
		}
	}
}
