/*
 * Colors the text of a copy-start warning according to whether the warning is an error.
 */
using Core.Binding.Converters;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class WarningViewModelErrorStateToTextColorIdConverter : ValueConverter<IWarningViewModel, int>
	{
		public static readonly WarningViewModelErrorStateToTextColorIdConverter Instance
			= new WarningViewModelErrorStateToTextColorIdConverter();

		private WarningViewModelErrorStateToTextColorIdConverter()
		{
		}

		protected override int TypedConvert(IWarningViewModel warningViewModel, object parameter)
		{
			// The result depends only on the view model's IsError flag, and the parameter is
			// unused.
			return warningViewModel.IsError
				? Resource.Color.other_text_error
				: Resource.Color.other_text_secondary;
		}
	}
}
