namespace Mobile.ViewModels.Extensions
{
    public static class PixelExtensions
    {
        /// <summary>
        /// Pixels per device-independent unit of the screen; the platform sets it at start.
        /// </summary>
        public static double PixelsPerDiu { get; set; } = 1d;

        /// <summary>
        /// Converts a length in device-independent units to pixels.
        /// </summary>
        public static double ToPixels(this double lengthInDiu)
        {
            return lengthInDiu * PixelsPerDiu;
        }

        public static double ToPixels(this int lengthInDiu)
        {
            return ((double)lengthInDiu).ToPixels();
        }
    }
}
