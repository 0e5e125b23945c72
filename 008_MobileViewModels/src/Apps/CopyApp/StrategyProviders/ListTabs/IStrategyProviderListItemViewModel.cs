using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// One strategy in a strategies list, with its favourite star.
    /// </summary>
    public interface IStrategyProviderListItemViewModel : IViewModel
    {
        IStrategyProviderMainDetailsViewModel MainDetailsViewModel { get; }

        bool IsOnFavoritesList { get; }

        /// <summary>
        /// Adds the strategy to the favourites, or removes it when it is on them.
        /// </summary>
        IMobileCommand ToggleIsFavoriteStatusCommand { get; }
    }
}
