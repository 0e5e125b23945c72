/*
 * Keeps one shared KycProfile in step with the CId server and sends the user's edits back to it.
 * Both the answer to a get request, sent each time the main CId link becomes ready, and every
 * update event the server pushes go through the same Fill. UpdateAsync hands its send to the main
 * thread and waits for the server's answer. StatusChanged tells listeners only of a new
 * verification status, not of other field changes.
 */
using System;
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Connection;
using Common.Domain.ProfileManagement.Enums;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Infrastructure.Server.ProfileManagement.Translation.Extensions;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Kyc.Dialogs;

namespace Mobile.Infrastructure.Server.ProfileManagement
{
    /// <summary>
    /// Fills the app's <see cref="KycProfile"/> with the signed-in user's profile each time the main
    /// CId link gets ready, and with each profile that the server sends after a change; sends the
    /// user's edits. Used on the main thread.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IKycProfileUpdateService), typeof(IKycProfileStatusProvider))]
    public sealed class KycProfileService : IKycProfileUpdateService, IKycProfileStatusProvider
    {
        #region Fields

        private readonly ICIdCommunicator _communicator;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly KycProfile _profile;

        #endregion

        #region Construction

        public KycProfileService(KycProfile profile, ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, ICIdCommunicator communicator,
            IResponsePublisher responsePublisher, IMainThreadDispatcher mainThreadDispatcher)
        {
            _profile = profile;
            _communicator = communicator;
            _mainThreadDispatcher = mainThreadDispatcher;
            // The update event is registered before anything is loaded, so a push that arrives
            // during the first get still reaches the profile; whichever of the two arrives last
            // wins.
            responsePublisher.RegisterCallback<ProtoCIDCtidKycUpdateEvent>((updateEvent, _) => Fill(updateEvent.KycUser));
            cIdMainConnectionStatusProvider.Ready += Load;
            // Ready fires only on later transitions, so a link that is already ready when the
            // singleton is built is loaded here straight away.
            if (cIdMainConnectionStatusProvider.IsReady)
            {
                Load();
            }
        }

        #endregion

        #region Implementation of IKycProfileUpdateService and IKycProfileStatusProvider

        public event Action StatusChanged;

        public async Task<bool> UpdateAsync(IKycProfile profile)
        {
            // Null fields are sent as empty strings, so the message never carries a null; a
            // missing country goes out as an empty code, which Fill turns back into null.
            var request = new ProtoCIDCtidKycUpdateUserReq
            {
                KycUser = new ProtoCIDKycUser
                {
                    FirstName = profile.FirstName ?? string.Empty, Surname = profile.Surname ?? string.Empty, StreetAddress = profile.StreetAddress ?? string.Empty,
                    City = profile.City ?? string.Empty, Zip = profile.Zip ?? string.Empty, Phone = profile.Phone ?? string.Empty,
                    Country = profile.Country?.Alpha2 ?? string.Empty, RegionId = profile.RegionId, Status = profile.Status.ToProto()
                }
            };
            var updated = new TaskCompletionSource<bool>();
            // Awaiting ExecuteAsync waits only for the send to be dispatched. The answer arrives
            // later through OnCompleted, which sets the source, so the returned true or false is
            // the result's Succeed flag.
            await _mainThreadDispatcher.ExecuteAsync(() => _communicator.SendRequestAsPromise(request).OnCompleted(result => updated.TrySetResult(result.Succeed)));
            return await updated.Task;
        }

        #endregion

        #region Methods

        private void Load()
        {
            // Only a successful answer is used; a failed get leaves the profile as it was until
            // the link is ready again or an update event arrives.
            _communicator.SendRequestAsPromise(new ProtoCIDCtidGetKycUserReq()).OnSuccess(result => Fill(((ProtoCIDCtidGetKycUserRes)result.Response).KycUser));
        }

        /// <summary>
        /// <see cref="StatusChanged"/> is raised only when the server gives another status.
        /// </summary>
        private void Fill(ProtoCIDKycUser user)
        {
            // The status is carried by its number, so the proto enum and Status must keep the same
            // values; it is compared with the old one before the profile is overwritten.
            var status = (Status)(int)user.Status;
            var isStatusChanged = status != _profile.Status;
            _profile.FirstName = user.FirstName;
            _profile.Surname = user.Surname;
            _profile.StreetAddress = user.StreetAddress;
            _profile.City = user.City;
            _profile.Zip = user.Zip;
            _profile.Phone = user.Phone;
            // An empty country code means none; any other code goes into a new Country.
            _profile.Country = string.IsNullOrEmpty(user.Country) ? null : new Country(user.Country);
            _profile.RegionId = user.RegionId;
            _profile.Status = status;
            if (isStatusChanged)
            {
                StatusChanged.Raise();
            }
        }

        #endregion
    }
}
