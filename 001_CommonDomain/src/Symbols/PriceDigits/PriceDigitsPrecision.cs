namespace Common.Domain.Symbols.PriceDigits
{
    /// <summary>
    /// What sizes and prices are counted in.
    /// </summary>
    public enum PriceDigitsPrecision
    {
        Pips
    }
}
