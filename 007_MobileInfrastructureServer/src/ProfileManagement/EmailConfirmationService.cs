/*
 * Reports whether the signed-in user's e-mail is confirmed, and sends a new confirmation link. The
 * flag is read live from the main CId connection's logged-in user. Its change event is simply that
 * connection's profile-updated event, so handlers are attached directly to the connection. Sending
 * posts the request through the main-thread dispatcher and returns the server's success or
 * failure.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.ViewModels.Accounts.EmailConfirmation;

namespace Mobile.Infrastructure.Server.ProfileManagement
{
    /// <summary>
    /// The e-mail's confirmation as the signed-in user's profile gives it: a new profile from the
    /// server may change it. The link is asked for on the main CId link, on the main thread.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IEmailConfirmationService))]
    public sealed class EmailConfirmationService : IEmailConfirmationService
    {
        #region Fields

        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly ICIdCommunicator _communicator;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        #endregion

        #region Construction

        public EmailConfirmationService(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, ICIdCommunicator communicator, IMainThreadDispatcher mainThreadDispatcher)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _communicator = communicator;
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        #endregion

        #region Implementation of IEmailConfirmationService

        /// <summary>
        /// False when no user is logged in, because a null user makes the comparison with true
        /// fail.
        /// </summary>
        public bool IsEmailConfirmed => _cIdMainConnectionStatusProvider.LoggedInUser?.IsEmailConfirmed == true;

        /// <summary>
        /// Raised with each new profile.
        /// </summary>
        public event Action IsEmailConfirmedChanged
        {
            // Handlers run on every profile update, even when the confirmation flag did not
            // change.
            add => _cIdMainConnectionStatusProvider.ProfileUpdated += value;
            remove => _cIdMainConnectionStatusProvider.ProfileUpdated -= value;
        }

        public async Task<bool> SendConfirmationLinkAsync(string email)
        {
            // The first await only waits for the request to be posted on the main thread; the
            // second waits for the answer. The result is true only when the request succeeded, and
            // the address is sent exactly as given.
            var sent = new TaskCompletionSource<bool>();
            await _mainThreadDispatcher.ExecuteAsync(() => _communicator.SendRequestAsPromise(new ProtoCIDSendConfirmationEmailReq { Email = email })
                .OnCompleted(result => sent.TrySetResult(result.Succeed)));
            return await sent.Task;
        }

        #endregion
    }
}
