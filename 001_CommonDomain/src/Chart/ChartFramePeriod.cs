namespace Common.Domain.Chart
{
    /// <summary>
    /// How long one bar of the chart lasts: minutes, hours, days, a week or a month.
    /// </summary>
    public enum ChartFramePeriod
    {
        M1, M2, M3, M4, M5, M6, M7, M8, M9, M10, M15, M20, M30, M45,
        H1, H2, H3, H4, H6, H8, H12,
        D1, D2, D3, W1, MN1
    }
}
