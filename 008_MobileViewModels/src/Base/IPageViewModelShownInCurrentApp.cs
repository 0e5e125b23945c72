namespace Mobile.ViewModels.Base
{
    /// <summary>
    /// Marks a page that opens inside the app section that is current, not in a section of its own.
    /// </summary>
    public interface IPageViewModelShownInCurrentApp
    {
    }
}
