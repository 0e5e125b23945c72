/*
 * Turns a KYC profile into a list of row view models: six string fields seeded from the profile,
 * plus a read-only country value. The string fields are kept both in Properties, for display, and
 * in private fields, for building the updated profile. Saving validates every string field and
 * then sends a new profile built from the edited values. Country, region and status are copied
 * over unchanged, and the save command is disabled while the update runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.CId.ProfileManagement;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;

namespace Mobile.Droid.ViewModels.Kyc.Sections
{
    /// <summary>
    /// The personal details of the verification profile as text fields, the country as a value;
    /// saving sends the edited profile once every required field is filled.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IEditableKycSectionViewModel))]
    public sealed class EditableKycSectionViewModel : ViewModel, IEditableKycSectionViewModel
    {
        #region Construction

        public EditableKycSectionViewModel(IKycProfile profile, IKycProfileUpdateService updateService)
        {
            _profile = profile;
            _updateService = updateService;
            _firstName = new StringPropertyViewModel(MobileStrings.Kyc_FirstName, profile.FirstName, StringPropertyKind.SingleLine, true);
            _surname = new StringPropertyViewModel(MobileStrings.Kyc_Surname, profile.Surname, StringPropertyKind.SingleLine, true);
            _streetAddress = new StringPropertyViewModel(MobileStrings.Kyc_StreetAddress, profile.StreetAddress, StringPropertyKind.MultiLine, true);
            _city = new StringPropertyViewModel(MobileStrings.Kyc_City, profile.City, StringPropertyKind.SingleLine, true);
            _zip = new StringPropertyViewModel(MobileStrings.Kyc_Zip, profile.Zip, StringPropertyKind.SingleLine, false);
            _phone = new StringPropertyViewModel(MobileStrings.Kyc_Phone, profile.Phone, StringPropertyKind.Number, true);
            // The list is typed as object because it mixes two kinds of view model.
            Properties = new object[]
            {
                _firstName, _surname, _streetAddress, _city, _zip, _phone,
                new ValuePropertyViewModel(MobileStrings.Kyc_Country, profile.Country?.Alpha2)
            };
            // CanExecute reads _isSaving, so the command is disabled between the two
            // RaiseCanExecuteChanged calls in SaveAsync.
            SaveCommand = new MobileRelayCommand(() => _ = SaveAsync(), () => !_isSaving, true);
        }

        #endregion

        #region Properties

        public IReadOnlyList<object> Properties { get; }

        public IMobileCommand SaveCommand { get; }

        #endregion

        #region Methods

        private async Task SaveAsync()
        {
            // Every field is checked, so each blank required field shows its error at once.
            if (!Properties.OfType<StringPropertyViewModel>().Select(p => p.Validate()).ToArray().All(valid => valid))
            {
                // An invalid form returns before _isSaving is set, so the command stays enabled
                // for another try.
                return;
            }

            _isSaving = true;
            SaveCommand.RaiseCanExecuteChanged();
            // Only the text values come from the fields. Country, region id and status are taken
            // from the original profile.
            await _updateService.UpdateAsync(new KycProfile(_firstName.Value, _surname.Value, _streetAddress.Value, _city.Value, _zip.Value, _phone.Value,
                _profile.Country, _profile.RegionId, _profile.Status));
            _isSaving = false;
            SaveCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Fields

        private readonly StringPropertyViewModel _city;
        private readonly StringPropertyViewModel _firstName;
        private readonly StringPropertyViewModel _phone;
        private readonly IKycProfile _profile;
        private readonly StringPropertyViewModel _streetAddress;
        private readonly StringPropertyViewModel _surname;
        private readonly IKycProfileUpdateService _updateService;
        private readonly StringPropertyViewModel _zip;
        private bool _isSaving;

        #endregion
    }
}
