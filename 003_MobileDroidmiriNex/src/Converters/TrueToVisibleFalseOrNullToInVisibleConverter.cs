/*
 * Shows a view only when a nullable flag is explicitly true.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TrueToVisibleFalseOrNullToInVisibleConverter : ValueConverter<bool?, ViewStates>
	{
		public static readonly TrueToVisibleFalseOrNullToInVisibleConverter Instance
			= new TrueToVisibleFalseOrNullToInVisibleConverter();

		private TrueToVisibleFalseOrNullToInVisibleConverter()
		{
		}

		protected override ViewStates TypedConvert(bool? value, object parameter)
		{
			// The lifted comparison null == true is false, so null and false both give Gone.
			return value == true
				? ViewStates.Visible
				: ViewStates.Gone;
		}
	}
}
