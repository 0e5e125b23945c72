using Core.Binding.Core;

namespace Mobile.ViewModels.Commands.ManageAccount
{
    /// <summary>
    /// Asks the identity server to delete the logged-in user's account.
    /// </summary>
    public interface IDeleteAccountCommand : IMobileCommand
    {
    }
}
