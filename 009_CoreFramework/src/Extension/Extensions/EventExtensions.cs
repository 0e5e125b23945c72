/*
 * Extension methods that invoke an event's delegate only when it is not null, so raising an event
 * with no subscribers does nothing.
 */
using System;

namespace Core.Framework.Extension.Extensions
{
    /// <summary>
    /// Raises events that may have no subscribers.
    /// </summary>
    public static class EventExtensions
    {
        public static void Raise(this Action handler)
        {
            // The handler arrives as a parameter, so the null check and the call use one snapshot;
            // an unsubscribe on another thread in between cannot leave a null to call.
            handler?.Invoke();
        }

        public static void Raise(this EventHandler handler, object sender = null)
        {
            handler?.Invoke(sender, EventArgs.Empty);
        }

        public static void Raise<T>(this Action<T> handler, T argument)
        {
            handler?.Invoke(argument);
        }

        public static void Raise<T>(this EventHandler<T> handler, object sender, T args)
        {
            handler?.Invoke(sender, args);
        }

        public static void Raise<T1, T2>(this Action<T1, T2> handler, T1 argument1, T2 argument2)
        {
            handler?.Invoke(argument1, argument2);
        }
    }
}
