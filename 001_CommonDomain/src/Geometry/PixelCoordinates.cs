namespace Common.Domain.Geometry
{
    /// <summary>
    /// A position on the screen, in pixels from the top-left corner.
    /// </summary>
    public readonly struct PixelCoordinates
    {
        public PixelCoordinates(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }
    }
}
