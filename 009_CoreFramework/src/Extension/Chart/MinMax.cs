namespace Core.Framework.Extension.Chart
{
    /// <summary>
    /// The range of values a chart shows.
    /// </summary>
    public readonly record struct MinMax(double Min, double Max);
}
