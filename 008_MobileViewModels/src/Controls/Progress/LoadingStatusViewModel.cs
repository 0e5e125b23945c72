using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.Progress
{
    /// <summary>
    /// Counts the operations running; loading while at least one runs.
    /// </summary>
    public sealed class LoadingStatusViewModel : ViewModel, ILoadingStatusViewModel
    {
        #region Fields

        private int _running;

        #endregion

        public bool IsLoading => _running > 0;

        public void Begin()
        {
            if (++_running == 1)
            {
                RaisePropertyChanged(nameof(IsLoading));
            }
        }

        public void End()
        {
            if (--_running == 0)
            {
                RaisePropertyChanged(nameof(IsLoading));
            }
        }
    }
}
