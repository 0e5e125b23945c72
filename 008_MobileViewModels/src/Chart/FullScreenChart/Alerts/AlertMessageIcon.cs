namespace Mobile.ViewModels.Chart.FullScreenChart.Alerts
{
    /// <summary>
    /// The glyph shown beside a chart alert message.
    /// </summary>
    public enum AlertMessageIcon
    {
        Info,
        Warning
    }
}
