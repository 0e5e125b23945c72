namespace Core.Framework.Extension.Chart
{
    /// <summary>
    /// A point on a chart, in pixels.
    /// </summary>
    public readonly record struct PointF(float X, float Y);
}
