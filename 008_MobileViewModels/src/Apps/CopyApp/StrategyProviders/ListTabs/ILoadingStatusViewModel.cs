using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// Whether a load of strategies is under way.
    /// </summary>
    public interface ILoadingStatusViewModel : IViewModel
    {
        bool IsLoading { get; }
    }
}
