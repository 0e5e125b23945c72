namespace Mobile.Infrastructure.Analytic
{
    /// <summary>
    /// The screens shown, for views that the container does not create. No analytics service is
    /// in the build, so the screens are reported nowhere.
    /// </summary>
    public static class ScreenAnalyticStaticService
    {
        public static void TrackScreen(string screenId)
        {
        }
    }
}
