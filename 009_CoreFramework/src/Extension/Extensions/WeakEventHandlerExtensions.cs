using System;
using System.Reflection;

namespace Core.Framework.Extension.Extensions
{
    /// <summary>
    /// Wraps handlers so that a subscription does not keep the handler's owner alive.
    /// </summary>
    public static class WeakEventHandlerExtensions
    {
        /// <summary>
        /// A handler that calls <paramref name="handler"/> while its target lives, and does nothing
        /// once it is collected.
        /// </summary>
        public static EventHandler AsWeak(this EventHandler handler)
        {
            if (handler.Target == null)
            {
                return handler;
            }

            var target = new WeakReference(handler.Target);
            MethodInfo method = handler.Method;

            return (sender, e) =>
            {
                var owner = target.Target;
                if (owner != null)
                {
                    method.Invoke(owner, new[] { sender, e });
                }
            };
        }
    }
}
