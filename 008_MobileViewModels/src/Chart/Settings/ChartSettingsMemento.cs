namespace Mobile.ViewModels.Chart.Settings
{
    /// <summary>
    /// What is saved of the chart's settings.
    /// </summary>
    public class ChartSettingsMemento
    {
        public ChartOption Options { get; set; }
    }
}
