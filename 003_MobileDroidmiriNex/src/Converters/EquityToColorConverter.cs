/*
 * Maps a nullable equity amount to a color resource id, not a resolved Color: null gives
 * accentColor, zero or positive gives the green target-sales color, and negative gives the red
 * one.
 */
using Android.Graphics;
using Core.Binding.Converters;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class EquityToColorConverter : ValueConverter<decimal?, int>
    {
        public static readonly EquityToColorConverter Instance = new EquityToColorConverter();
        
        private EquityToColorConverter(){}

        protected override int TypedConvert(decimal? value, object parameter)
        {
            if (value == null)
            {
                return Resource.Color.accentColor;
            }

            var equity = value ?? 0;

            // Zero is green: 0 and 12.5 give green, and -0.01 gives red.
            if (equity >= 0)
            {
                return Cheetah.Resource.Color.chart_panel_target_sales_green;
            }
            else
            {
                return Cheetah.Resource.Color.chart_panel_target_sales_red;
            }
        }
    }
}
