namespace Common.Domain.Symbols
{
    /// <summary>
    /// A group of symbols traded the same way, such as currencies or shares.
    /// </summary>
    public interface IAssetClass
    {
        int Id { get; }

        string Name { get; }

        /// <summary>
        /// True when the class's volumes are given in lots.
        /// </summary>
        bool TradeInLots { get; }
    }
}
