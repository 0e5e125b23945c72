/*
 * Does the opposite of EqualToGoneConverter: the view is Visible only when object.Equals finds the
 * value equal to the parameter, and Gone otherwise, including when only one of them is null.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class EqualToVisibleNotEqualToGoneConverter : ValueConverter<object, ViewStates>
	{
		public static readonly EqualToVisibleNotEqualToGoneConverter Instance = new EqualToVisibleNotEqualToGoneConverter();

		private EqualToVisibleNotEqualToGoneConverter()
		{
		}

		protected override ViewStates TypedConvert(object value, object parameter)
		{
			return Equals(value, parameter) ? ViewStates.Visible : ViewStates.Gone;
		}
	}
}
