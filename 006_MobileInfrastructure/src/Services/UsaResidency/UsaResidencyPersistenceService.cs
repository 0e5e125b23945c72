/*
 * Keeps one fact in the platform's settings store: that the user has confirmed they are not a USA
 * resident. Once it is saved it is only read back, because nothing here clears it.
 */
using Core.Container.Attributes;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Infrastructure.Services.UsaResidency
{
    [Export(InstanceKind.Singleton, typeof(IUsaResidencyPersistenceService))]
    public sealed class UsaResidencyPersistenceService : IUsaResidencyPersistenceService
    {
        private const string NotUsaResidentConfirmedKey = "usa.residency.not.resident.confirmed";

        private readonly IPlatformSpecificSettingsStorage _platformSpecificSettingsStorage;

        public UsaResidencyPersistenceService(IPlatformSpecificSettingsStorage platformSpecificSettingsStorage)
        {
            _platformSpecificSettingsStorage = platformSpecificSettingsStorage;
        }

        /// <summary>
        /// Compares against the exact text that SaveNotUsaResidentConfirmed writes, so a missing
        /// value or any other stored text reads as false.
        /// </summary>
        public bool IsNotUsaResidentConfirmed => _platformSpecificSettingsStorage.GetString(NotUsaResidentConfirmedKey) == bool.TrueString;

        public void SaveNotUsaResidentConfirmed()
        {
            // Writing again just overwrites the same key with the same text.
            _platformSpecificSettingsStorage.SetString(NotUsaResidentConfirmedKey, bool.TrueString);
        }
    }
}
