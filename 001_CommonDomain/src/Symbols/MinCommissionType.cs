namespace Common.Domain.Symbols
{
    /// <summary>
    /// The asset a symbol's minimum commission is set in.
    /// </summary>
    public enum MinCommissionType
    {
        Currency,
        QuoteAsset
    }
}
