/*
 * Picks the drawable id for a copying status. Each status maps to one drawable, except that
 * Pending and Stopping share the rotate drawable, and any value outside the five handled cases
 * throws.
 */
using System;
using Core.Binding.Converters;
using JetBrains.Annotations;
using Mobile.ViewModels.Apps.CopyApp.Followers;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class CopyingStatusToImageIdConverter : ValueConverter<CopyingStatus, int>
    {
        public static readonly CopyingStatusToImageIdConverter Instance = new CopyingStatusToImageIdConverter();

        private CopyingStatusToImageIdConverter() {}

        protected override int TypedConvert(CopyingStatus value, object parameter)
        {
            switch (value)
            {
                case CopyingStatus.Disabled:
                    return Resource.Drawable.ic_copying_start;

                case CopyingStatus.Enabled:
                    return Resource.Drawable.ic_copying_stop;

                case CopyingStatus.Paused:
                    return Resource.Drawable.ic_copying_resume;

                // Pending and Stopping fall through to the same ic_rotate icon.
                case CopyingStatus.Pending:
                case CopyingStatus.Stopping:
                    return Resource.Drawable.ic_rotate;

                // Unlisted values, such as an integer cast to CopyingStatus, throw
                // ArgumentOutOfRangeException carrying the offending value.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}
