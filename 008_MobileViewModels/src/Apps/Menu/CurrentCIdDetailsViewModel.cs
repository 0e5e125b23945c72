using System.Globalization;
using Common.Domain.Connection;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// The user logged in to the identity server, as the menu's header shows it; follows each new
    /// profile the server sends.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(CurrentCIdDetailsViewModel))]
    public sealed class CurrentCIdDetailsViewModel : ViewModel
    {
        #region Construction

        public CurrentCIdDetailsViewModel(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _cIdMainConnectionStatusProvider.ProfileUpdated += OnProfileUpdated;
        }

        #endregion

        #region Properties

        public string NavigationHeaderText => MobileStrings.NavigationHeader_MiriNexId;

        /// <summary>
        /// The user's number at the identity server; null while no user is logged in.
        /// </summary>
        public string MiriNexId => _cIdMainConnectionStatusProvider.LoggedInUser?.UserId.ToString(CultureInfo.InvariantCulture);

        public string UserName => _cIdMainConnectionStatusProvider.LoggedInUser?.Name;

        #endregion

        #region Methods

        private void OnProfileUpdated()
        {
            RaisePropertyChanged(nameof(MiriNexId));
            RaisePropertyChanged(nameof(UserName));
        }

        #endregion

        #region Fields

        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;

        #endregion
    }
}
