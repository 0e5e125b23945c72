/*
 * Shows a status button when its status is Enabled and collapses it when the status is Closed.
 */
using System;
using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class StatusButtonStatusToVisibleConverter : ValueConverter<StatusButtonStatus, ViewStates>
	{
		public static readonly StatusButtonStatusToVisibleConverter Instance = new StatusButtonStatusToVisibleConverter();

		private StatusButtonStatusToVisibleConverter()
		{
		}

		protected override ViewStates TypedConvert(StatusButtonStatus value, object parameter)
		{
			// Only these two statuses are handled, and any other value throws
			// ArgumentOutOfRangeException instead of picking a visibility, so a new status needs
			// its own case.
			switch (value)
			{
				case StatusButtonStatus.Closed:
					return ViewStates.Gone;

				case StatusButtonStatus.Enabled:
					return ViewStates.Visible;

				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
