/*
 * Tints a chart item with the accent color when the bound nullable value equals the integer given
 * to the constructor, and otherwise with the configuration's ToolsPanelTint; each use creates its
 * own instance.
 */
using Android.Graphics;
using Core.Binding.Combiners;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class SelectedChartItemTintCombiner : ValueCombiner<IChartColorConfiguration, int?, Color>
    {
        private readonly int _matchingEnumValue;

        public SelectedChartItemTintCombiner(int matchingEnumValue)
        {
            _matchingEnumValue = matchingEnumValue;
        }

        protected override Color Convert(IChartColorConfiguration configuration, int? enumValue)
        {
            // This is lifted int? equality, so a null enumValue never matches and gets the panel
            // tint.
            if (enumValue == _matchingEnumValue)
            {
                return ColorExtensions.ColorFromResourceId(Resource.Color.accentColor);
            }

            return configuration.ToolsPanelTint.ToAndroidColor();
        }
    }
}
