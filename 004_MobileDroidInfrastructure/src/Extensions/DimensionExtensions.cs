namespace Mobile.Droid.Infrastructure.Extensions
{
    public static class DimensionExtensions
    {
        /// <summary>
        /// Density-independent pixels to the screen's pixels.
        /// </summary>
        public static float ToPixelsFloat(this int dp)
        {
            return dp * global::Android.Content.Res.Resources.System.DisplayMetrics.Density;
        }
    }
}
