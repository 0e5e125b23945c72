namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Converts an asset into itself.
    /// </summary>
    public sealed class OneToOneAssetExchanger : IAssetExchanger
    {
        public decimal? Exchange(decimal amount)
        {
            return amount;
        }
    }
}
