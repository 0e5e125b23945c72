namespace Common.Domain.Drawings.Magnet
{
    /// <summary>
    /// The magnet type that new drawings start with.
    /// </summary>
    public interface IChartDefaultMagnetTypeProvider
    {
        MagnetType MagnetType { get; set; }
    }
}
