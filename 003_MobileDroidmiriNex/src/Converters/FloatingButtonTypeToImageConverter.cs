/*
 * Maps the floating action button type to a drawable id. Trade gets the new-trade icon, the edit
 * SL/TP, close position and edit pending order actions share the settings icon, and resetting
 * indicator settings gets the restore icon.
 */
using Core.Binding.Converters;
using Mobile.ViewModels.Controls.ActionButton;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class FloatingButtonTypeToImageConverter : ValueConverter<ActionButtonType?, int>
	{
		public static readonly FloatingButtonTypeToImageConverter Instance = new FloatingButtonTypeToImageConverter();

		private FloatingButtonTypeToImageConverter()
		{
		}

		protected override int TypedConvert(ActionButtonType? value, object parameter)
		{
			// A null type returns 0 instead of a resource id.
			if (!value.HasValue)
			{
				return 0;
			}

			switch (value.Value)
			{
				case ActionButtonType.Trade:
					return Resource.Drawable.new_trade_ic;
				case ActionButtonType.EditSlTp:
				case ActionButtonType.ClosePosition:
				case ActionButtonType.EditPendingOrder:
					return Resource.Drawable.settings_ic;
				case ActionButtonType.ResetIndicatorSettings:
					return Resource.Drawable.ic_restore_white_24dp;
			}

			// Types not listed above fall through to the base converter's result.
			return base.TypedConvert(value, parameter);
		}
	}
}
