/*
 * Immutable pair of bid and ask prices, both fixed by the constructor.
 */
namespace Common.Domain.Symbols
{
    public sealed class ShiftedQuote
    {
        public ShiftedQuote(decimal bid, decimal ask)
        {
            Bid = bid;
            Ask = ask;
        }

        public decimal Bid { get; }
        public decimal Ask { get; }
    }
}
