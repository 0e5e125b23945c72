using Core.Framework.Extension.System;

namespace Common.Domain.Chart
{
    /// <summary>
    /// How a line is stroked: its colour, its width in device-independent units and its dash length
    /// (0 for a solid line).
    /// </summary>
    public sealed class LineParameters
    {
        public LineParameters(Color color, double widthInDiu, int dash)
        {
            Color = color;
            WidthInDiu = widthInDiu;
            Dash = dash;
        }

        public Color Color { get; }
        public double WidthInDiu { get; }
        public int Dash { get; }
    }
}
