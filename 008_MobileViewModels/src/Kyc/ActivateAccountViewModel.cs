using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Droid.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Kyc
{
    /// <summary>
    /// The screen on which the user activates a trading account by uploading the KYC documents.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ActivateAccountViewModel))]
    public class ActivateAccountViewModel : ViewModel
    {
        #region Construction

        public ActivateAccountViewModel(IEmailConfirmationViewModel emailConfirmation, IEditableKycSectionViewModel editableSection)
        {
            EmailConfirmation = emailConfirmation;
            EditableSection = editableSection;
        }

        #endregion

        #region Properties

        /// <summary>
        /// True when the screen opens at the document upload, to resume an upload the restart cut off.
        /// </summary>
        public bool BackUserToDocumentUploading { get; private set; }

        /// <summary>
        /// The confirmation of the user's e-mail, shown above the profile.
        /// </summary>
        public IEmailConfirmationViewModel EmailConfirmation { get; }

        /// <summary>
        /// The personal details of the verification profile, edited in place.
        /// </summary>
        public IEditableKycSectionViewModel EditableSection { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Takes the parameters the screen was navigated to with.
        /// </summary>
        public Task InitializeAsync(ActivateAccountViewModelParameters parameters)
        {
            BackUserToDocumentUploading = parameters.BackUserToDocumentUploading;
            return Task.CompletedTask;
        }

        #endregion
    }
}
