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

        /// <summary>
        /// The strategy's name, which the lists search by.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Whether the provider removed the strategy.
        /// </summary>
        bool IsDeleted { get; }

        /// <summary>
        /// Whether the user keeps the strategy on the favourites list.
        /// </summary>
        bool IsFavorite { get; }
    }
}
