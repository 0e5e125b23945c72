/*
 * Sets a view to Gone when the bound value is null and Visible otherwise. Converting back always
 * returns BindingConstant.UnsetValue rather than a source value.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class NullToGoneNotNullToVisibleConverter : ValueConverter<object, ViewStates>
	{
		public static readonly NullToGoneNotNullToVisibleConverter Instance = new NullToGoneNotNullToVisibleConverter();

		private NullToGoneNotNullToVisibleConverter()
		{
		}
		
		protected override ViewStates TypedConvert(object value, object parameter)
		{
			return value == null ? ViewStates.Gone : ViewStates.Visible;
		}
		
		protected override object TypedConvertBack(ViewStates value, object parameter)
		{
			return BindingConstant.UnsetValue;
		}
	}
}
