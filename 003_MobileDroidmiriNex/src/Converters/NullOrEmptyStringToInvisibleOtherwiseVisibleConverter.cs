/*
 * Makes a view Invisible when the bound string is null or empty according to the IsNullOrEmpty
 * extension, and Visible otherwise. Invisible, unlike Gone, keeps the view's space in the layout.
 */
using Android.Views;
using Core.Binding.Converters;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class NullOrEmptyStringToInvisibleOtherwiseVisibleConverter : ValueConverter<string, ViewStates>
	{
		public static readonly NullOrEmptyStringToInvisibleOtherwiseVisibleConverter Instance = new NullOrEmptyStringToInvisibleOtherwiseVisibleConverter();

		private NullOrEmptyStringToInvisibleOtherwiseVisibleConverter()
		{
		}

		protected override ViewStates TypedConvert(string value, object parameter)
		{
			return value.IsNullOrEmpty() ? ViewStates.Invisible : ViewStates.Visible;
		}
	}
}
