/*
 * A heading row in the account selector that carries only the broker title it was built with; the
 * selector ignores it as a selection.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items
{
    /// <inheritdoc cref="IBrokerAccountSelectorItemViewModel" />
    public sealed class BrokerAccountSelectorItemViewModel : ViewModel, IBrokerAccountSelectorItemViewModel
    {
        public BrokerAccountSelectorItemViewModel(string title)
        {
            Title = title;
        }

        public string Title { get; }
    }
}
