namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
    /// <summary>
    /// A broker heading its accounts in the selector; it cannot be picked.
    /// </summary>
    public interface IBrokerAccountSelectorItemViewModel : ICopyAccountSelectorItemViewModel
    {
    }
}
