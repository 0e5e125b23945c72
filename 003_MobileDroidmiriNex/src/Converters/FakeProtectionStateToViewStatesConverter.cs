/*
 * Maps a protection view-model state to view visibility: only ProtectionViewModelState.Default is
 * Visible, and every other state is Gone, so the view also leaves the layout.
 */
using Android.Views;
using Core.Binding.Converters;
using JetBrains.Annotations;
using Mobile.ViewModels.Chart.Trades;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class FakeProtectionStateToViewStatesConverter : ValueConverter<ProtectionViewModelState, ViewStates>
    {
        public static readonly FakeProtectionStateToViewStatesConverter Instance = new FakeProtectionStateToViewStatesConverter();

        private FakeProtectionStateToViewStatesConverter() {}

        protected override ViewStates TypedConvert(ProtectionViewModelState value, object parameter)
        {
            return Convert(value);
        }

        /// <summary>
        /// Public and static so views can apply the same rule without the binding; TypedConvert
        /// only forwards here.
        /// </summary>
        public static ViewStates Convert(ProtectionViewModelState value)
        {
            if (value == ProtectionViewModelState.Default)
            {
                return ViewStates.Visible;
            }

            return ViewStates.Gone;
        }
    }
}
