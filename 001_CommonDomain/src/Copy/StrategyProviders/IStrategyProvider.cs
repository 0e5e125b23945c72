namespace Common.Domain.Copy.StrategyProviders
{
    /// <summary>
    /// A strategy that followers can copy, as its provider publishes it.
    /// </summary>
    public interface IStrategyProvider
    {
        /// <summary>
        /// The published details, or null while they are not loaded.
        /// </summary>
        IStrategyProviderDetails Details { get; }
    }
}
