using Core.Binding.Core;

namespace Mobile.ViewModels.Commands.Navigation
{
    /// <summary>
    /// A command that opens a screen; once disposed it does nothing.
    /// </summary>
    public interface INavigationCommand : IMobileCommand
    {
    }
}
