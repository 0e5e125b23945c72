/*
 * Picks the underline color for a sheet item from its selection state and the chart color
 * configuration.
 */
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Colors;
using Core.Binding.Combiners;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
    internal sealed class UnderlineColorCombiner : ValueCombiner<bool, IChartColorConfiguration, Color>
    {
        private static UnderlineColorCombiner _instance;
        
        /// <summary>
        /// Created on first read, then reused.
        /// </summary>
        public static UnderlineColorCombiner Instance => _instance ?? (_instance = new UnderlineColorCombiner());
        
        protected override Color Convert(bool isSelected, IChartColorConfiguration configuration)
        {
            // Unselected items get the divider color; selected items get the panel background,
            // hiding the underline.
            return !isSelected ? configuration.SheetPanelDivider : configuration.SheetPanelBackground;
        }
    }
}
