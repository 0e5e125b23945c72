/*
 * Makes a view Invisible when the bound flag is true, so it still takes up its layout space, and
 * Visible when the flag is false.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TrueToInvisibleFalseToVisibleConverter : ValueConverter<bool, ViewStates>
	{
		public static readonly TrueToInvisibleFalseToVisibleConverter Instance = new TrueToInvisibleFalseToVisibleConverter();

		private TrueToInvisibleFalseToVisibleConverter()
		{
		}

		protected override ViewStates TypedConvert(bool value, object parameter)
		{
			return value ? ViewStates.Invisible : ViewStates.Visible;
		}
	}
}
