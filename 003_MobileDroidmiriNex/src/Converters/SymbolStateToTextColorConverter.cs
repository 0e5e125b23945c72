/*
 * Picks a symbol's text color. The color is secondary while the symbol is disabled or in a market
 * break, and otherwise comes from the binding parameter, with black as the default.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Core.Binding.Converters;
using Core.Framework.Extension.Extensions;
using Common.Domain.Symbols;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class SymbolStateToTextColorConverter : ValueConverter<SymbolState, Color>
	{
		public static readonly SymbolStateToTextColorConverter Instance = new SymbolStateToTextColorConverter();

		private SymbolStateToTextColorConverter()
		{
		}

		protected override Color TypedConvert(SymbolState value, object parameter)
		{
			return ConvertStatic(value, parameter);
		}

		public static Color ConvertStatic(SymbolState value, object parameter = null)
		{
			// The parameter may be null, a color resource id boxed as int, or a Core Color, and
			// anything else throws, even for a disabled symbol.
			if (parameter != null && !(parameter is int) && !(parameter is global::Core.Framework.Extension.System.Color))
			{
				throw new ArgumentException(nameof(parameter), parameter.ToString());
			}

			// The state is checked first. After that, a Core Color is converted directly, an int
			// is resolved as a resource id, and null becomes Color.Black.
			return value.IsSymbolDisabledOrMarketBreak()
				? Resource.Color.text_icon_secondary.ColorFromResourceId()
				: parameter is global::Core.Framework.Extension.System.Color color
					? color.ToAndroidColor()
					: ((int?) parameter)?.ColorFromResourceId() ?? Color.Black;
		}
	}
}
