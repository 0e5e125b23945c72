/*
 * Does the opposite of TrueToInvisibleFalseToVisibleConverter: true shows the view, and false
 * makes it Invisible, which keeps its layout space instead of collapsing it.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TrueToVisibleFalseToInvisibleConverter : ValueConverter<bool, ViewStates>
	{
		public static readonly TrueToVisibleFalseToInvisibleConverter Instance = new TrueToVisibleFalseToInvisibleConverter();

		private TrueToVisibleFalseToInvisibleConverter()
		{
		}

		protected override ViewStates TypedConvert(bool value, object parameter)
		{
			return value ? ViewStates.Visible : ViewStates.Invisible;
		}
	}
}
