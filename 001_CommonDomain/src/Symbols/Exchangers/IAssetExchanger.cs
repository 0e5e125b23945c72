namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Converts an amount of one asset into another.
    /// </summary>
    public interface IAssetExchanger
    {
        /// <summary>
        /// Null while a quote on the way is missing.
        /// </summary>
        decimal? Exchange(decimal amount);
    }
}
