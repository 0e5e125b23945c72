namespace Common.Domain.Symbols.Quotes
{
    /// <summary>
    /// One price of a symbol with the digits it is written in.
    /// </summary>
    public readonly struct Quote
    {
        public Quote(decimal price, DigitsInfo digitsInfo)
        {
            Price = price;
            DigitsInfo = digitsInfo;
        }

        public decimal Price { get; }

        public DigitsInfo DigitsInfo { get; }

        public string GetFormattedPrice()
        {
            return DigitsInfo.FormatPrice(Price);
        }

        /// <summary>
        /// The price as written, so that a format such as "Bid: {0}" shows it.
        /// </summary>
        public override string ToString() => GetFormattedPrice();
    }
}
