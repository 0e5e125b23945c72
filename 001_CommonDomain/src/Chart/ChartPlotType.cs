namespace Common.Domain.Chart
{
    /// <summary>
    /// How the chart draws its price bars.
    /// </summary>
    public enum ChartPlotType
    {
        Bars,
        CandleSticks,
        Line,
        Dots,
        Area
    }
}
