/*
 * Remembers when the most recent severe memory-trim event was registered, so that other code, such
 * as LongOperationLogger, can ask whether memory pressure was recent.
 */
using System;
using Common.Domain.Time;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.Infrastructure.Application
{
    public class TrimMemoryStatusService : ITrimMemoryStatusService
    {
        private readonly ILocalTimeService _localTimeService;
        private DateTime? _lastCriticalEventDateTime;

        public TrimMemoryStatusService(ILocalTimeService localTimeService)
        {
            _localTimeService = localTimeService;
        }

        /// <summary>
        /// Null until a qualifying event has been registered.
        /// </summary>
        public DateTime? TryGetLastTimeOfCriticalEvent()
        {
            return _lastCriticalEventDateTime;
        }

        public void RegisterEvent(MemoryTrimEventType type)
        {
            ThreadAssert.IsMain();

            // RunningCritical, Moderate and Complete store LocalUtcNow. Any other type is ignored
            // and leaves the previous time in place.
            switch (type)
            {
                case MemoryTrimEventType.RunningCritical:
                case MemoryTrimEventType.Moderate:
                case MemoryTrimEventType.Complete:
                    _lastCriticalEventDateTime = _localTimeService.LocalUtcNow;
                    break;
            }
        }
    }
}
