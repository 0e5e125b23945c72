/*
 * Splits five swatches into named properties so a view can bind each cell of a row.
 */
namespace Mobile.ViewModels.Dialogs.ColorPicker.Standard
{
    /// <summary>
    /// One row of five colours of the standard picker.
    /// </summary>
    public sealed class ColorRowViewModel
    {
        /// <summary>
        /// The array must have at least five elements, or indexing throws IndexOutOfRangeException;
        /// elements past the fifth are ignored. The standard picker passes slices of exactly five.
        /// </summary>
        public ColorRowViewModel(Controls.ColorPicker.ColorViewModel[] colors)
        {
            ColorViewModel1 = colors[0];
            ColorViewModel2 = colors[1];
            ColorViewModel3 = colors[2];
            ColorViewModel4 = colors[3];
            ColorViewModel5 = colors[4];
        }

        public Controls.ColorPicker.ColorViewModel ColorViewModel1 { get; }
        public Controls.ColorPicker.ColorViewModel ColorViewModel2 { get; }
        public Controls.ColorPicker.ColorViewModel ColorViewModel3 { get; }
        public Controls.ColorPicker.ColorViewModel ColorViewModel4 { get; }
        public Controls.ColorPicker.ColorViewModel ColorViewModel5 { get; }
    }
}
