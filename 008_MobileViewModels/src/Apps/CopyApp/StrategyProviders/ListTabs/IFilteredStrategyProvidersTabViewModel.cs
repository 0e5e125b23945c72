using Core.Binding.Core;
using Mobile.ViewModels.Controls.Progress;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// The tab of all strategies, searched on the server and loaded page by page.
    /// </summary>
    public interface IFilteredStrategyProvidersTabViewModel : IStrategyProvidersTabViewModel
    {
        /// <summary>
        /// The first page's load.
        /// </summary>
        ILoadingStatusViewModel LoadingStatusViewModel { get; }

        /// <summary>
        /// The next page's load, shown in the list's footer.
        /// </summary>
        ILoadingStatusViewModel FooterViewModel { get; }

        /// <summary>
        /// True while the server may hold more strategies than the list shows.
        /// </summary>
        bool IsFooterVisible { get; }

        IMobileCommand ShowMoreCommand { get; }
    }
}
