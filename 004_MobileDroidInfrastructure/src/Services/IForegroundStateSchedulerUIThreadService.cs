/*
 * Runs an action now or defers it, and is disposable.
 */
using System;

namespace Mobile.Droid.Infrastructure.Services
{
    public interface IForegroundStateSchedulerUIThreadService : IDisposable
    {
        void ExecuteOrSchedule(Action action);
    }
}
