using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.Menu.Items
{
    /// <summary>
    /// One row of the menu: a titled, optionally iconed entry that runs its command when tapped.
    /// </summary>
    public interface IMenuItemViewModel : IViewModel
    {
        bool IsVisible { get; }

        string Title { get; }

        /// <summary>
        /// Null when the row shows no icon.
        /// </summary>
        MenuIconType? MenuIconType { get; }

        /// <summary>
        /// True for an action that cannot be undone, which the row marks as such.
        /// </summary>
        bool IsDangerousAction { get; }

        IMobileCommand Command { get; }
    }
}
