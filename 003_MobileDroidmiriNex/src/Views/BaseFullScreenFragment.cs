namespace Mobile.Droid.miriNex.Views
{
    /// <summary>
    /// A screen that takes the whole window, shown over the main content.
    /// </summary>
    public abstract class BaseFullScreenFragment<TViewModel> : BaseFragment<TViewModel>
        where TViewModel : class
    {
    }
}
