/*
 * Picks an onboarding item's colour. A non-empty custom colour string takes priority and is
 * parsed; otherwise the item's colour kind maps to one of the app's colour resources. The shared
 * Instance is the only object of this class.
 */
using System;
using Android.Graphics;
using Core.Binding.Combiners;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.FluidOnBoarding.FluidOnBoardingRibbon;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// An onboarding item's background: its own colour when it gives one, else the app's colour
    /// of its kind.
    /// </summary>
    [UsedImplicitly]
    public sealed class FluidOnBoardingColorCombiner : ValueCombiner<string, FluidOnBoardingItemColor, Color>
    {
        public static readonly FluidOnBoardingColorCombiner Instance = new FluidOnBoardingColorCombiner();

        private FluidOnBoardingColorCombiner() {}

        protected override Color Convert(string customColor, FluidOnBoardingItemColor color)
        {
            // Null and empty strings both fall through to the colour kind. A non-empty string that
            // Color.ParseColor cannot read throws instead of falling back.
            if (!string.IsNullOrEmpty(customColor))
            {
                return Color.ParseColor(customColor);
            }

            // Example: Success with no custom colour gives the positive_value colour, and Warning
            // gives ctr_bronze_5s. Any kind not listed here throws.
            switch (color)
            {
                case FluidOnBoardingItemColor.Primary:
                    return ColorExtensions.ColorFromResourceId(Resource.Color.appColorPrimary);
                case FluidOnBoardingItemColor.Success:
                    return ColorExtensions.ColorFromResourceId(Resource.Color.positive_value);
                case FluidOnBoardingItemColor.Warning:
                    return ColorExtensions.ColorFromResourceId(Resource.Color.ctr_bronze_5s);
                default:
                    throw new ArgumentOutOfRangeException(nameof(color), color, null);
            }
        }
    }
}
