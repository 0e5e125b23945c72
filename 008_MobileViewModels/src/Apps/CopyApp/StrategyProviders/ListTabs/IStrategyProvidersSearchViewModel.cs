using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// The search panel over a strategies list: the typed text and whether the panel shows.
    /// </summary>
    public interface IStrategyProvidersSearchViewModel : IViewModel
    {
        string SearchText { get; set; }

        bool IsSearchVisible { get; }

        /// <summary>
        /// Clears the text and hides the panel.
        /// </summary>
        IMobileCommand HideFilterCommand { get; }
    }
}
