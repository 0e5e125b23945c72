using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <inheritdoc cref="ILoadingStatusViewModel" />
    public sealed class LoadingStatusViewModel : ViewModel, ILoadingStatusViewModel
    {
        private bool _isLoading;

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }
    }
}
