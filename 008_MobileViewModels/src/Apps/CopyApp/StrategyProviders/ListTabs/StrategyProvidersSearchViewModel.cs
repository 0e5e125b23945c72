using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <inheritdoc cref="IStrategyProvidersSearchViewModel" />
    public sealed class StrategyProvidersSearchViewModel : ViewModel, IStrategyProvidersSearchViewModel
    {
        #region Fields

        private bool _isSearchVisible;
        private string _searchText = string.Empty;

        #endregion

        public StrategyProvidersSearchViewModel(IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            HideFilterCommand = mobileRelayCommandFactory.Create(HideFilter, null, true);
        }

        #region Properties

        public string SearchText
        {
            get => _searchText;
            // A cleared edit text gives null; it counts as no filter, like the empty text.
            set => SetProperty(ref _searchText, value ?? string.Empty);
        }

        /// <summary>
        /// Set by the screen's search button, which shows the panel.
        /// </summary>
        public bool IsSearchVisible
        {
            get => _isSearchVisible;
            set => SetProperty(ref _isSearchVisible, value);
        }

        public IMobileCommand HideFilterCommand { get; }

        #endregion

        #region Private Methods

        private void HideFilter()
        {
            SearchText = string.Empty;
            IsSearchVisible = false;
        }

        #endregion
    }
}
