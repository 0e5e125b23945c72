namespace Mobile.ViewModels.Controls.Progress
{
    /// <summary>
    /// Whether a screen waits for the server, for its loading indicator.
    /// </summary>
    public interface ILoadingStatusViewModel : Mobile.ViewModels.Base.IViewModel
    {
        bool IsLoading { get; }
    }
}
