namespace Mobile.ViewModels.Base
{
    /// <summary>
    /// Has a title that its screen or tab shows.
    /// </summary>
    public interface ITitleProvider
    {
        string Title { get; }
    }
}
