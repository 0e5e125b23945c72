using System.Collections.ObjectModel;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// A tab listing strategies, as rows or as cards, with a search panel over it.
    /// </summary>
    public interface IStrategyProvidersTabViewModel : ITabViewModel
    {
        bool IsViewModeUseCard { get; }

        ObservableCollection<IStrategyProviderListItemViewModel> StrategyProviders { get; }

        /// <summary>
        /// True once a load ended with no strategy to show.
        /// </summary>
        bool IsNoStrategiesFoundTextVisible { get; }

        IStrategyProvidersSearchViewModel SearchViewModel { get; }
    }
}
