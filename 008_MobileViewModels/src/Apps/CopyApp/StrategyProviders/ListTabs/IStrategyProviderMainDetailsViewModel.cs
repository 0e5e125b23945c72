using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// What a strategies list shows of one strategy.
    /// </summary>
    public interface IStrategyProviderMainDetailsViewModel : IViewModel
    {
        string Name { get; }

        /// <summary>
        /// Whether the provider removed the strategy; the entry is then covered by an overlay.
        /// </summary>
        bool IsDeleted { get; }
    }
}
