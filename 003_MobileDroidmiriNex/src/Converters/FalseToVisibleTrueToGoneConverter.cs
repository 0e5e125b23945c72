using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	/// <summary>
	/// The inverse of the visibility of a flag: true hides the view, false shows it.
	/// </summary>
	public sealed class FalseToVisibleTrueToGoneConverter : ValueConverter<bool, ViewStates>
	{
		public static readonly FalseToVisibleTrueToGoneConverter Instance = new FalseToVisibleTrueToGoneConverter();

		private FalseToVisibleTrueToGoneConverter()
		{
		}

		protected override ViewStates TypedConvert(bool value, object parameter)
		{
			return value ? ViewStates.Gone : ViewStates.Visible;
		}
	}
}
