/*
 * Extension methods that set a TextView's text color from a tuple pairing domain state with the
 * color configuration.
 */
using System;
using Android.Widget;
using Common.Domain.Symbols;
using Mobile.Droid.miriNex.Converters;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class TextViewExtensions
    {
        public static void ApplyPrimaryOrSecondaryTextColor(this TextView self,
            Tuple<SymbolState, IChartColorConfiguration> tuple)
        {
            // Disabled or market-break symbols get the half-transparent label color; all other
            // states get the quarter-transparent one.
            var color = tuple.Item1.IsSymbolDisabledOrMarketBreak()
                ? tuple.Item2.MenuLabelForeground_HalfTransparent.ToAndroidColor()
                : tuple.Item2.MenuLabelForeground_QuarterTransparent.ToAndroidColor();

            self.SetTextColor(color);
        }
        
        public static void ApplyDailyChangeTextColor(this TextView self, 
            Tuple<ISymbolPriceDeviation, IChartColorConfiguration> tuple)
        {
            // Choosing a color from the price deviation and the theme is left to the converter.
            var color = DailyChangeToColorConverter.ConvertWithTheme(tuple.Item1, tuple.Item2);
            
            self.SetTextColor(color);
        }
    }
}
