namespace Mobile.Droid.miriNex.Extensions
{
    public static class IntExtensions
    {
        /// <summary>
        /// Density-independent pixels in the screen's pixels, rounded.
        /// </summary>
        public static int DpToPx(this int dp)
        {
            return (int)(dp * Android.App.Application.Context.Resources.DisplayMetrics.Density + 0.5f);
        }
    }
}
