/*
 * Declares parameterless foreground and background events, which
 * ForegroundUIThreadApplicationState turns into its IsActive flag.
 */
using System;

namespace Mobile.Droid.Infrastructure.Application
{
    public interface IApplicationLifecycleUIThreadEventsSource
    {
        event Action EnterForeground;
        event Action EnterBackground;
    }
}
