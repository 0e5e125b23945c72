namespace Mobile.Droid.Infrastructure.Extensions
{
    public static class DimensionExtensions
    {
        /// <summary>
        /// Density-independent pixels to the screen's pixels.
        /// </summary>
        public static float ToPixelsFloat(this int dp)
        {
            return dp * global::Android.App.Application.Context.Resources.DisplayMetrics.Density;
        }
    }
}
