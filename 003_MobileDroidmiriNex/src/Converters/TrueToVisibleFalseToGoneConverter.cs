/*
 * Maps a bool to Visible or Gone, both as a binding converter and through the public Convert
 * method on Instance.
 */
using Android.Views;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TrueToVisibleFalseToGoneConverter : ValueConverter<bool, ViewStates>
	{
		public static readonly TrueToVisibleFalseToGoneConverter Instance = new TrueToVisibleFalseToGoneConverter();

		private TrueToVisibleFalseToGoneConverter()
		{
		}

		public ViewStates Convert(bool value)
		{
			return value
				? ViewStates.Visible
				: ViewStates.Gone;
		}

		/// <summary>
		/// Delegating here means bindings and direct calls share one mapping.
		/// </summary>
		protected override ViewStates TypedConvert(bool value, object parameter)
		{
			return Convert(value);
		}
	}
}
