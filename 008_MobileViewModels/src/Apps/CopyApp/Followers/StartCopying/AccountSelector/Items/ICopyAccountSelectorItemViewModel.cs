namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
    /// <summary>
    /// A row of the copy account selector.
    /// </summary>
    public interface ICopyAccountSelectorItemViewModel
    {
        string Title { get; }
    }
}
