using System.Collections.Generic;
using Common.Domain.Application.Ready;

namespace Common.Domain.AgreementConfirmation
{
    /// <summary>
    /// The agreements the server asks the user to confirm; ready once the server has answered.
    /// </summary>
    public interface IAgreementConfirmationRepository : IReadyStatusProvider
    {
        IEnumerable<AgreementType> GetAgreementsForConfirmation();
    }
}
