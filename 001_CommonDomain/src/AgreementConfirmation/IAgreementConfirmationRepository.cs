using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;

namespace Common.Domain.AgreementConfirmation
{
    /// <summary>
    /// The agreements the server asks the user to confirm; ready once the server has answered.
    /// </summary>
    public interface IAgreementConfirmationRepository : IReadyStatusProvider
    {
        IEnumerable<AgreementType> GetAgreementsForConfirmation();

        /// <summary>
        /// Tells the server that the user confirms the agreement; false when it did not take it.
        /// </summary>
        Task<bool> ConfirmAsync(AgreementType agreementType);
    }
}
