/*
 * Menu entry for deleting the account. It is always visible, flagged as a dangerous action, shown
 * with the trash bin icon, and bound to the injected delete-account command.
 */
using Common.Domain.Localization;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.ManageAccount;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu.Items.ProfileManagement
{
    [Export(typeof(IDeleteAccountMenuItemViewModel))]
    public sealed class DeleteAccountMenuItemViewModel : MenuItemViewModelBase, IDeleteAccountMenuItemViewModel
    {
        public DeleteAccountMenuItemViewModel(ICurrentCultureService currentCultureService, IDeleteAccountCommand deleteAccountCommand)
            : base(currentCultureService)
        {
            // Command is set once here and not replaced afterwards by this class.
            Command = deleteAccountCommand;
        }

        public override bool IsVisible => true;
        public override string Title => MobileStrings.DeleteAccount;
        public override MenuIconType? MenuIconType => Services.Navigation.MenuIconType.TrashBin;

        public override bool IsDangerousAction => true;

        /// <summary>
        /// Left empty because nothing here is cached per culture; Title reads MobileStrings on each
        /// access.
        /// </summary>
        protected override void HandleCurrentCultureChanged()
        {
        }
    }
}
