/*
 * Maps the favorite button status to visibility: Disabled removes the button from the layout with
 * Gone, and Enabled shows it.
 */
using System;
using Android.Views;
using Core.Binding.Converters;
using JetBrains.Annotations;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class FavoriteButtonStatusToVisibleConverter : ValueConverter<FavoriteButtonStatus, ViewStates>
    {
        public static readonly FavoriteButtonStatusToVisibleConverter Instance = new FavoriteButtonStatusToVisibleConverter();

        private FavoriteButtonStatusToVisibleConverter() {}

        protected override ViewStates TypedConvert(FavoriteButtonStatus value, object parameter)
        {
            switch (value)
            {
                case FavoriteButtonStatus.Disabled:
                    return ViewStates.Gone;

                case FavoriteButtonStatus.Enabled:
                    return ViewStates.Visible;

                // Any value other than these two, for instance an integer cast to the enum, throws
                // ArgumentOutOfRangeException with the value attached rather than defaulting to a
                // visibility.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
