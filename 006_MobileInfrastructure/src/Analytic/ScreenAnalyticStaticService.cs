namespace Mobile.Infrastructure.Analytic
{
    /// <summary>
    /// The screens shown, for views that the container does not create; the last one is kept.
    /// </summary>
    public static class ScreenAnalyticStaticService
    {
        public static string LastScreenId { get; private set; }

        public static void TrackScreen(string screenId)
        {
            LastScreenId = screenId;
        }
    }
}
