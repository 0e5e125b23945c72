using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.Progress
{
    /// <summary>
    /// Whether a load is under way, set by its owner as the load starts and ends.
    /// </summary>
    public sealed class LoadingStatusViewModel : ViewModel, ILoadingStatusViewModel
    {
        #region Fields

        private bool _isLoading;

        #endregion

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }
    }
}
