/*
 * Estimates the trading server's current time. Each time the server link gets ready, it asks the
 * server for its timestamp and stores the gap between that timestamp and the device's UTC clock.
 * Every read then adds that gap to the device clock. The service turns ready after the first
 * answer.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Time;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.Infrastructure.Time
{
    /// <summary>
    /// The trading server's clock: the time it tells once its link is authorized, run on by the
    /// device's clock. Ready from then on.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ITimeService))]
    public sealed class TimeService : ReadyStatusProviderBase, ITimeService
    {
        #region Fields

        private readonly IServerCommunicator _communicator;
        private readonly ILocalTimeService _localTimeService;
        /// <summary>
        /// Server time minus device time. It stays null until the first answer, and while it is
        /// null ServerUtcNow is null as well, through lifted addition.
        /// </summary>
        private TimeSpan? _serverOffset;

        #endregion

        public TimeService(IServerCommunicator communicator, ILocalTimeService localTimeService)
            : base(ThreadKind.Main)
        {
            _communicator = communicator;
            _localTimeService = localTimeService;
            // The constructor subscribes before checking IsReady, so both an existing link and
            // each later one start a request.
            _communicator.Ready += Load;
            if (_communicator.IsReady)
            {
                Load();
            }
        }

        /// <summary>
        /// Example: if the last answer found the server 3 s ahead, a device reading of 12:05:00
        /// returns 12:05:03.
        /// </summary>
        public DateTime? ServerUtcNow => _localTimeService.LocalUtcNow + _serverOffset;

        private void Load()
        {
            _communicator.SendRequest(new ProtoServerTimeReq()).Complete += answer =>
            {
                if (answer.TryGetResponse(out ProtoServerTimeRes response))
                {
                    // The server sends Unix milliseconds, which become a UTC DateTime. Each later
                    // answer overwrites the offset, and a failed answer leaves the old one in
                    // place.
                    _serverOffset = DateTimeOffset.FromUnixTimeMilliseconds(response.Timestamp).UtcDateTime - _localTimeService.LocalUtcNow;
                    IsReady = true;
                }
            };
        }
    }
}
