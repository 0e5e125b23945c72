namespace Mobile.ViewModels.Chart.Symbol
{
    /// <summary>
    /// The chart's symbol as served by the trading server, readable from any thread.
    /// </summary>
    public interface IThreadSafeChartSymbol
    {
        /// <summary>
        /// Null until the chart is opened for a symbol.
        /// </summary>
        string Name { get; }
    }
}
