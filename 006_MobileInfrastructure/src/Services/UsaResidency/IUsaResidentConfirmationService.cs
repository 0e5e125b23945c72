using Common.Domain.Application.Ready;

namespace Mobile.Infrastructure.Services.UsaResidency
{
    /// <summary>
    /// Ready once the user needs no USA residency confirmation or has given it; other agreement
    /// prompts wait for it.
    /// </summary>
    public interface IUsaResidentConfirmationService : IReadyStatusProvider
    {
    }
}
