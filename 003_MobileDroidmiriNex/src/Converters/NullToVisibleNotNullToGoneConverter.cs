/*
 * Does the opposite of NullToGoneNotNullToVisibleConverter: a null value shows the view, and any
 * non-null value, even an empty string or zero, sets it to Gone.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class NullToVisibleNotNullToGoneConverter : ValueConverter<object, ViewStates>
	{
		public static readonly NullToVisibleNotNullToGoneConverter Instance = new NullToVisibleNotNullToGoneConverter();

		private NullToVisibleNotNullToGoneConverter()
		{
		}
		
		protected override ViewStates TypedConvert(object value, object parameter)
		{
			return value != null ? ViewStates.Gone : ViewStates.Visible;
		}
	}
}
