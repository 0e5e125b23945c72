/*
 * Maps a target-level color enum to a chart line Color: GetColorId picks a color resource id from
 * a separately namespaced Resource class, and TypedConvert resolves that id through
 * ColorExtensions.
 */
using System;
using Android.Graphics;
using Core.Binding.Converters;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class TargetLevelLineColorConverter : ValueConverter<TradingCentralLevelColor, Color>
    {
        public static readonly TargetLevelLineColorConverter Instance = new TargetLevelLineColorConverter();

        protected override Color TypedConvert(TradingCentralLevelColor value, object parameter)
        {
            return ColorExtensions.ColorFromResourceId(GetColorId(value));
        }

        /// <summary>
        /// Internal and static so other code can get the raw resource id without building a Color;
        /// Green, Red and Grey are the only accepted values.
        /// </summary>
        internal static int GetColorId(TradingCentralLevelColor value)
        {
            switch (value)
            {
                case TradingCentralLevelColor.Green:
                {
                    return Cheetah.Resource.Color.chart_panel_target_sales_green;
                }

                case TradingCentralLevelColor.Red:
                {
                    return Cheetah.Resource.Color.chart_panel_target_sales_red;
                }

                case TradingCentralLevelColor.Grey:
                {
                    return Cheetah.Resource.Color.grayIndicatorColor;
                }

                // Anything else throws InvalidOperationException, which carries no message or
                // value.
                default:
                {
                    throw new InvalidOperationException();
                }
            }
        }
    }
}
