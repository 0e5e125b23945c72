/*
 * Turns the fixed palette into 25 swatches, selects the one equal to the current colour, and
 * slices them into five rows of five. Every swatch reports its taps to Select. Select keeps
 * exactly one swatch selected and records it as SelectedColor, which the page's Apply reads.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Controls.ColorPicker;

namespace Mobile.ViewModels.Dialogs.ColorPicker.Standard
{
    /// <summary>
    /// The 5 by 5 standard colours, one of them selected at a time: the current colour if it is
    /// one of them.
    /// </summary>
    public sealed class StandardColorPickerViewModel
    {
        #region Fields

        /// <summary>
        /// Packed colour values, read row by row. The palette must keep at least 25 entries,
        /// because each of the five rows takes five and ColorRowViewModel indexes all five.
        /// </summary>
        private static readonly uint[] _palette =
        {
            0xFFFFFFFF, 0xFFBDBDBD, 0xFF757575, 0xFF424242, 0xFF000000,
            0xFFFFCDD2, 0xFFEF5350, 0xFFE53935, 0xFFC62828, 0xFFFF9800,
            0xFFFFF59D, 0xFFFFEB3B, 0xFF8BC34A, 0xFF4CAF50, 0xFF1B5E20,
            0xFFB3E5FC, 0xFF03A9F4, 0xFF2196F3, 0xFF0D47A1, 0xFF3F51B5,
            0xFFE1BEE7, 0xFF9C27B0, 0xFF673AB7, 0xFF795548, 0xFF009688
        };

        private readonly ColorViewModel[] _colors;

        #endregion

        public StandardColorPickerViewModel(Color currentColor)
        {
            // Palette builds new Color values on each read, and one swatch is made for each entry.
            _colors = Palette.Select(color => new ColorViewModel(color, Select)).ToArray();
            // A current colour that equals no palette entry leaves nothing selected and
            // SelectedColor null.
            SelectedColor = _colors.FirstOrDefault(c => c.Color.Equals(currentColor));
            if (SelectedColor != null)
            {
                SelectedColor.IsSelected = true;
            }

            // Row one holds entries 0 to 4, row two holds 5 to 9, and so on up to 20 to 24.
            RowViewModel1 = new ColorRowViewModel(_colors.Skip(0).Take(5).ToArray());
            RowViewModel2 = new ColorRowViewModel(_colors.Skip(5).Take(5).ToArray());
            RowViewModel3 = new ColorRowViewModel(_colors.Skip(10).Take(5).ToArray());
            RowViewModel4 = new ColorRowViewModel(_colors.Skip(15).Take(5).ToArray());
            RowViewModel5 = new ColorRowViewModel(_colors.Skip(20).Take(5).ToArray());
        }

        /// <summary>
        /// The standard colours, row by row.
        /// </summary>
        public static IEnumerable<Color> Palette => _palette.Select(argb => Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb));

        public ColorRowViewModel RowViewModel1 { get; }
        public ColorRowViewModel RowViewModel2 { get; }
        public ColorRowViewModel RowViewModel3 { get; }
        public ColorRowViewModel RowViewModel4 { get; }
        public ColorRowViewModel RowViewModel5 { get; }

        /// <summary>
        /// Null while none of the standard colours is selected.
        /// </summary>
        public ColorViewModel SelectedColor { get; private set; }

        private void Select(ColorViewModel color)
        {
            // All swatches share one grid, so a tap clears every other swatch; tapping the
            // selected swatch keeps it selected.
            foreach (var other in _colors)
            {
                other.IsSelected = other == color;
            }

            SelectedColor = color;
        }
    }
}
