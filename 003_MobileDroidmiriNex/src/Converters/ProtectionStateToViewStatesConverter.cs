/*
 * Decides from its view-model state whether a protection row is shown, both for bindings and
 * through the static Convert for direct callers.
 */
using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class ProtectionStateToViewStatesConverter : ValueConverter<ProtectionViewModelState, ViewStates>
	{
		public static readonly ProtectionStateToViewStatesConverter Instance = new ProtectionStateToViewStatesConverter();

		private ProtectionStateToViewStatesConverter()
		{
		}

		protected override ViewStates TypedConvert(ProtectionViewModelState value, object parameter)
		{
			return Convert(value);
		}

		public static ViewStates Convert(ProtectionViewModelState value)
		{
			// Empty, Added, Pending and Rejected show the view, while New and any value not listed
			// collapse it to Gone.
			switch (value)
			{
				case ProtectionViewModelState.Empty:
				case ProtectionViewModelState.Added:
				case ProtectionViewModelState.Pending:
				case ProtectionViewModelState.Rejected:
					return ViewStates.Visible;

				case ProtectionViewModelState.New:
				default:
					return ViewStates.Gone;
			}
		}
	}
}
