/*
 * Shows a title view only when the bound title type equals the type passed as the binding
 * parameter.
 */
using Android.Views;
using Core.Binding.Converters;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Controls.ActionBar;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TitleViewTypeToVisibilityConverter
		: ValueConverter<TitleViewType, ViewStates>
	{
		public static TitleViewTypeToVisibilityConverter Instance { get; } = new TitleViewTypeToVisibilityConverter();

		protected override ViewStates TypedConvert(TitleViewType value, object parameter)
		{
			// The parameter must be a boxed TitleViewType, because any other type makes the
			// unboxing cast throw InvalidCastException.
			var titleViewType = (TitleViewType) parameter.NotNull();
			return value != titleViewType
				? ViewStates.Gone
				: ViewStates.Visible;
		}
	}
}
