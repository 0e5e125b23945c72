namespace Mobile.Droid.miriNex.Views
{
    /// <summary>
    /// A screen shown as one page of a tabbed pager.
    /// </summary>
    public abstract class TabFragment<TViewModel> : BaseFragment<TViewModel>
        where TViewModel : class
    {
    }
}
