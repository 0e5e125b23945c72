namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Stands in where no conversion can be built: every amount is worth zero.
    /// </summary>
    public sealed class AssetExchangerWithZeroValue : IAssetExchanger
    {
        public decimal? Exchange(decimal amount)
        {
            return 0m;
        }
    }
}
