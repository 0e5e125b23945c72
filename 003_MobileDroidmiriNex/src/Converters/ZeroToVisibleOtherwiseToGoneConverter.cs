/*
 * Shows a view only when the bound integer is exactly zero.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class ZeroToVisibleOtherwiseToGoneConverter : ValueConverter<int, ViewStates>
	{
		public static readonly ZeroToVisibleOtherwiseToGoneConverter Instance = new ZeroToVisibleOtherwiseToGoneConverter();

		private ZeroToVisibleOtherwiseToGoneConverter()
		{
		}

		protected override ViewStates TypedConvert(int value, object parameter)
		{
			// Every non-zero value, positive or negative, gives Gone: 0 yields Visible and 3
			// yields Gone.
			return value == 0
				? ViewStates.Visible
				: ViewStates.Gone;
		}
	}
}
