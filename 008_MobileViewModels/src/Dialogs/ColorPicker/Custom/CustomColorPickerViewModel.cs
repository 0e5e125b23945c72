/*
 * Builds the recent colour swatches and the colour area. A tapped swatch becomes the only selected
 * one and sets the area's colour, which is what the page's Apply reads.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Controls.ColorPicker;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Custom
{
    /// <summary>
    /// The colour area and up to five recently used colours; picking a recent colour moves the
    /// area to it.
    /// </summary>
    public sealed class CustomColorPickerViewModel
    {
        private readonly ColorViewModel[] _recentColors;

        public CustomColorPickerViewModel(Color currentColor, IReadOnlyList<Color> recentColors)
        {
            ColorAreaViewModel = new ColorAreaViewModel(currentColor);
            // Colours past the fifth are dropped; each swatch reports its taps to Select.
            _recentColors = recentColors.Take(5).Select(color => new ColorViewModel(color, Select)).ToArray();
        }

        public ColorAreaViewModel ColorAreaViewModel { get; }

        public IColorViewModel ColorViewModel1 => RecentColor(0);
        public IColorViewModel ColorViewModel2 => RecentColor(1);
        public IColorViewModel ColorViewModel3 => RecentColor(2);
        public IColorViewModel ColorViewModel4 => RecentColor(3);
        public IColorViewModel ColorViewModel5 => RecentColor(4);

        /// <summary>
        /// Example: with three recent colours, ColorViewModel4 and ColorViewModel5 return null.
        /// </summary>
        private IColorViewModel RecentColor(int index) => index < _recentColors.Length ? _recentColors[index] : null;

        private void Select(ColorViewModel color)
        {
            foreach (var other in _recentColors)
            {
                other.IsSelected = other == color;
            }

            ColorAreaViewModel.SetColor(color.Color);
        }
    }
}
