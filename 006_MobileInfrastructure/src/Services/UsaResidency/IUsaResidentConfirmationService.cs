using Common.Domain.Application.Ready;

namespace Mobile.Infrastructure.Services.UsaResidency
{
    /// <summary>
    /// Asks users from the USA to confirm their residency; ready once that question is settled.
    /// </summary>
    public interface IUsaResidentConfirmationService : IReadyStatusProvider
    {
    }
}
