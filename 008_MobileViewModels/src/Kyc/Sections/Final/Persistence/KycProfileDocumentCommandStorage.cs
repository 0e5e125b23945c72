/*
 * Keeps one flag of the KYC profile document command in a shared memento and writes the memento
 * out on every assignment, so the stored value follows each change.
 */
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Kyc.Sections.Final.Persistence
{
    /// <summary>
    /// Saves each change at once, so that it outlives a kill of the app by the system.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IKycProfileDocumentCommandStorage))]
    public sealed class KycProfileDocumentCommandStorage : IKycProfileDocumentCommandStorage
    {
        private readonly KycProfileDocumentCommandMemento _memento;
        private readonly IPersistenceService _persistenceService;

        public KycProfileDocumentCommandStorage(KycProfileDocumentCommandMemento memento, IPersistenceService persistenceService)
        {
            _memento = memento;
            _persistenceService = persistenceService;
        }

        public bool IsGetPhotoStarted
        {
            get => _memento.IsGetPhotoStarted;
            set
            {
                _memento.IsGetPhotoStarted = value;
                // The memento is updated first so the save reads the new value; the save task goes
                // to IgnoreResult and is not awaited, so the setter returns without waiting for
                // the write.
                _persistenceService.SaveMementoByTypeAsync(typeof(KycProfileDocumentCommandMemento)).IgnoreResult();
            }
        }
    }
}
