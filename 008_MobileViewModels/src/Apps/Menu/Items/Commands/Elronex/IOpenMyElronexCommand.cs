using Mobile.ViewModels.Commands;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.Menu.Items.Commands.Elronex
{
    /// <summary>
    /// Opens the broker's website in the device's browser.
    /// </summary>
    public interface IOpenMyElronexCommand : IMobileCommand
    {
    }
}
