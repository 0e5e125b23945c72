namespace Common.Domain.Symbols
{
    /// <summary>
    /// The icon that tells a symbol's status.
    /// </summary>
    public enum SymbolStatusIcon
    {
        General,
        Volatility,
        Upcoming,
        Disabled,
        Maintenance,
        Closed,
        MarketBreak
    }
}
