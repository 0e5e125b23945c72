/*
 * Shows a view only when a nullable flag is explicitly false.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TrueOrNullToInVisibleFalseToVisibleConverter : ValueConverter<bool?, ViewStates>
	{
		public static readonly TrueOrNullToInVisibleFalseToVisibleConverter Instance
			= new TrueOrNullToInVisibleFalseToVisibleConverter();

		private TrueOrNullToInVisibleFalseToVisibleConverter()
		{
		}

		protected override ViewStates TypedConvert(bool? value, object parameter)
		{
			// null and true both give Gone rather than Invisible, so the hidden view takes no
			// layout space, and only false yields Visible.
			return value == null || value != false
				? ViewStates.Gone
				: ViewStates.Visible;
		}
	}
}
