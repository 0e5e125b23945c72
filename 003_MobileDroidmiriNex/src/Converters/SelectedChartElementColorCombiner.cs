/*
 * Chooses a chart tool's tint: the app accent color when selected, and otherwise the
 * configuration's ToolsPanelTint converted to an Android Color.
 */
using Android.Graphics;
using Core.Binding.Combiners;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.Droid.miriNex.Converters
{
    [UsedImplicitly]
    public sealed class SelectedChartElementColorCombiner : ValueCombiner<IChartColorConfiguration, bool, Color>
    {
        public static readonly SelectedChartElementColorCombiner Instance = new SelectedChartElementColorCombiner();

        private SelectedChartElementColorCombiner() {}

        protected override Color Convert(IChartColorConfiguration configuration, bool isSelected)
        {
            // The configuration is read only when the tool is not selected, so a null
            // configuration throws only in that branch.
            if (isSelected)
            {
                return ColorExtensions.ColorFromResourceId(Resource.Color.accentColor);
            }

            return configuration.ToolsPanelTint.ToAndroidColor();
        }
    }
}
