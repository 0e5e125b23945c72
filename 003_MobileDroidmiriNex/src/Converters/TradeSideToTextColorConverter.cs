/*
 * Returns a style resource id, not a color, for a trade side: trend up for Buy, trend down for
 * Sell, or the disabled theme when enabled is false. Other sides throw.
 */
using Common.Domain.Traders;
using Core.Binding.Converters;
using System;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class TradeSideToTextColorConverter : ValueConverter<TradeSide, Int32>
	{
		public static readonly TradeSideToTextColorConverter Instance = new TradeSideToTextColorConverter();

		private TradeSideToTextColorConverter()
		{
		}

		public static Int32 ConvertStatic(TradeSide value, bool enabled = true)
		{
			if (!enabled)
			{
				return Resource.Style.MiriNexTheme_DefaultThemeDisabled;
			}

			switch (value)
			{
				case TradeSide.Buy:
					return Resource.Style.MiriNexTheme_TrendUp;
				case TradeSide.Sell:
					return Resource.Style.MiriNexTheme_TrendDown;
			}

			throw new ArgumentOutOfRangeException(nameof(value), value, null);
		}

		protected override Int32 TypedConvert(TradeSide value, Object parameter)
		{
			// Bindings always use the default enabled value of true, so the disabled style can
			// only be reached through direct ConvertStatic calls.
			return ConvertStatic(value);
		}
	}
}
