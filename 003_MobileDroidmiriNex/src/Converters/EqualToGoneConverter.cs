/*
 * Hides a view when the bound value equals the binding parameter under object.Equals, so two nulls
 * also hide it; any other value leaves it Visible.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class EqualToGoneConverter : ValueConverter<object, ViewStates>
	{
		public static readonly EqualToGoneConverter Instance = new EqualToGoneConverter();

		private EqualToGoneConverter()
		{
		}
		
		protected override ViewStates TypedConvert(object value, object parameter)
		{
			return Equals(value, parameter) ? ViewStates.Gone : ViewStates.Visible;
		}
	}
}
