namespace Common.Domain.Symbols
{
    /// <summary>
    /// Whether a symbol can be traded now, and if not, why.
    /// </summary>
    public enum SymbolState
    {
        Enabled,
        Disabled,
        MarketBreak,
        Closed,
        Maintenance
    }
}
