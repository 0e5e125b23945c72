/*
 * Maps a popup notification's state to an icon drawable id. Scheduled shows an indeterminate
 * checkbox, Skipped and Showed share the same check mark, and Cancelled and Failed each have their
 * own icon.
 */
using Common.Domain.PopupNotifications;
using Core.Binding.Converters;
using System;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class NotificationStateToImageIdConverter : ValueConverter<PopupNotificationState, int>
	{
		public static readonly NotificationStateToImageIdConverter Instance = new NotificationStateToImageIdConverter();

		protected override int TypedConvert(PopupNotificationState value, object parameter)
		{
			return Convert(value);
		}

		private static int Convert(PopupNotificationState value)
		{
			switch (value)
			{
				case PopupNotificationState.Scheduled:
					return Resource.Drawable.checkbox_indeterminate_dark;

				case PopupNotificationState.Skipped:
				case PopupNotificationState.Showed:
					return Resource.Drawable.ic_check_black_20dp;

				case PopupNotificationState.Cancelled:
					return Resource.Drawable.ic_cancel_white_24dp;

				case PopupNotificationState.Failed:
					return Resource.Drawable.ic_error_white_24dp;

				// Any other value, such as an integer cast to the enum, throws
				// ArgumentOutOfRangeException with the value attached.
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
