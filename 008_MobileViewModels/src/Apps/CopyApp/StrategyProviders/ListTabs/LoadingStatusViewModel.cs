using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.Progress;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// Whether a load of strategies is under way, set by the load itself.
    /// </summary>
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
