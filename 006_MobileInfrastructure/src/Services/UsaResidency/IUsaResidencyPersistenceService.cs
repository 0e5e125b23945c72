namespace Mobile.Infrastructure.Services.UsaResidency
{
    /// <summary>
    /// Keeps on the device that the user confirmed they are not a USA resident.
    /// </summary>
    public interface IUsaResidencyPersistenceService
    {
        bool IsNotUsaResidentConfirmed { get; }

        void SaveNotUsaResidentConfirmed();
    }
}
