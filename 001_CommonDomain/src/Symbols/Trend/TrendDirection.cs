namespace Common.Domain.Symbols.Trend
{
    /// <summary>
    /// Where a price moved since the previous one; Undefined before there are two.
    /// </summary>
    public enum TrendDirection
    {
        Undefined,
        Up,
        Down,
        Equal
    }
}
