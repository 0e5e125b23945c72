using Android.Graphics;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
    /// <summary>
    /// How a chart line is stroked on the device: colour, width in pixels and dash length in pixels
    /// (0 for a solid line).
    /// </summary>
    public sealed class LineParameters
    {
        public LineParameters(Color color, float widthInPixels, int lineType)
        {
            Color = color;
            WidthInPixels = widthInPixels;
            LineType = lineType;
        }

        public Color Color { get; }

        public float WidthInPixels { get; }

        public int LineType { get; }
    }
}
