/*
 * Collapses a view when its bound text is null or empty and shows it otherwise.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class NullOrEmptyStringToGoneOtherwiseVisibleConverter : ValueConverter<string, ViewStates>
	{
		public static readonly NullOrEmptyStringToGoneOtherwiseVisibleConverter Instance =
			new NullOrEmptyStringToGoneOtherwiseVisibleConverter();

		private NullOrEmptyStringToGoneOtherwiseVisibleConverter()
		{
		}

		protected override ViewStates TypedConvert(string value, object parameter)
		{
			// Only null and "" collapse the view, so whitespace such as " " still counts as text
			// and yields Visible.
			return string.IsNullOrEmpty(value)
				? ViewStates.Gone
				: ViewStates.Visible;
		}
	}
}
