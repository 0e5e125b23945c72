namespace Core.Framework.Extension.Chart
{
    /// <summary>
    /// Turns a value into its row on a chart.
    /// </summary>
    public interface IYTransformation
    {
        float GetY(double value);
    }
}
