namespace Common.Domain.Drawings.Magnet
{
    /// <summary>
    /// How strongly a drawing's points snap to the candles' prices.
    /// </summary>
    public enum MagnetType
    {
        None,
        Weak,
        Strong
    }
}
