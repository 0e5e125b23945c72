/*
 * Keeps the agreement types the identity server says the user still has to confirm. The
 * constructor hooks Load to each readiness of the main CId connection and loads at once if that
 * connection is already ready. Each load replaces the list and sets ready. ConfirmAsync posts the
 * confirmation request through the main-thread dispatcher and drops the type from the local list
 * only when the server accepts it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.AgreementConfirmation;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.Infrastructure.Server.Connection.CId.AgreementConfirmation
{
    /// <summary>
    /// Asks the identity server for the agreements that the signed-in user has still to confirm each
    /// time the main CId link gets ready; ready once it has answered. Agreements the app does not know
    /// are left out. Used on the main thread.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IAgreementConfirmationRepository))]
    public sealed class AgreementConfirmationRepository : ReadyStatusProviderBase, IAgreementConfirmationRepository
    {
        #region Fields

        private readonly ICIdCommunicator _communicator;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        /// <summary>
        /// Always replaced by a new list, never changed in place, so a caller still enumerating a
        /// list it got earlier is not disturbed by a load or a confirmation.
        /// </summary>
        private List<AgreementType> _agreements = new List<AgreementType>();

        #endregion

        #region Construction

        public AgreementConfirmationRepository(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, ICIdCommunicator communicator, IMainThreadDispatcher mainThreadDispatcher)
            : base(ThreadKind.Main)
        {
            _communicator = communicator;
            _mainThreadDispatcher = mainThreadDispatcher;
            cIdMainConnectionStatusProvider.Ready += Load;
            if (cIdMainConnectionStatusProvider.IsReady)
            {
                Load();
            }
        }

        #endregion

        #region Implementation of IAgreementConfirmationRepository

        public IEnumerable<AgreementType> GetAgreementsForConfirmation()
        {
            return _agreements;
        }

        public async Task<bool> ConfirmAsync(AgreementType agreementType)
        {
            // Bridges the promise's callback to an awaitable result. The first await only waits
            // for the request to be posted on the main thread; the second waits for the server's
            // answer.
            var confirmed = new TaskCompletionSource<bool>();
            await _mainThreadDispatcher.ExecuteAsync(() => _communicator.SendRequestAsPromise(new ProtoCIDSetAgreementConfirmationReq { AgreementType = agreementType.ToString() })
                .OnCompleted(result =>
                {
                    if (result.Succeed)
                    {
                        // Removes every entry of that type. A failed request leaves the list as it
                        // was and yields false.
                        _agreements = _agreements.Where(a => a != agreementType).ToList();
                    }

                    confirmed.TrySetResult(result.Succeed);
                }));
            return await confirmed.Task;
        }

        #endregion

        #region Methods

        private void Load()
        {
            _communicator.SendRequestAsPromise(new ProtoCIDAgreementConfirmationListReq()).OnSuccess(result =>
            {
                // Names parse ignoring case. A name that matches no member becomes null and OfType
                // drops it, so of two names where only one matches, the list holds one entry.
                // Enum.TryParse also accepts numeric text.
                _agreements = ((ProtoCIDAgreementConfirmationListRes)result.Response).AgreementType
                    .Select(name => Enum.TryParse<AgreementType>(name, true, out var agreementType) ? agreementType : (AgreementType?)null)
                    .OfType<AgreementType>().ToList();
                // Only a successful answer sets ready. A failure keeps the previous list and the
                // previous ready state.
                IsReady = true;
            });
        }

        #endregion
    }
}
