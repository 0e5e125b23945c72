namespace Common.Domain.Geometry
{
    /// <summary>
    /// A move on the screen, in pixels.
    /// </summary>
    public readonly struct PixelDelta
    {
        public PixelDelta(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }
    }
}
