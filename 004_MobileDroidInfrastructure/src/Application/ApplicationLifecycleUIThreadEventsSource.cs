using System;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.Infrastructure.Application
{
    /// <summary>
    /// The platform's activity lifecycle callbacks report each activity's start and stop here, on
    /// the UI thread. The app enters the foreground when its first activity starts and the
    /// background when its last one stops. The start registers it in the root container.
    /// </summary>
    public sealed class ApplicationLifecycleUIThreadEventsSource : IApplicationLifecycleUIThreadEventsSource
    {
        private int _startedActivities;

        public event Action EnterForeground;

        public event Action EnterBackground;

        public void OnActivityStarted()
        {
            _startedActivities++;

            if (_startedActivities == 1)
            {
                EnterForeground.Raise();
            }
        }

        public void OnActivityStopped()
        {
            if (_startedActivities == 0)
            {
                return;
            }

            _startedActivities--;

            if (_startedActivities == 0)
            {
                EnterBackground.Raise();
            }
        }
    }
}
