using System;
using System.Collections.Generic;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Application.Events
{
    /// <summary>
    /// Holds the listeners of an event that is used on one kind of thread.
    /// </summary>
    public class Event<TListener> : IEvent<TListener>
    {
        private readonly List<TListener> _listeners = new List<TListener>();
        private readonly ThreadKind _threadKind;
        private readonly bool _uniqueListeners;

        /// <summary>
        /// An event used on the main thread, which keeps a listener as often as it is subscribed.
        /// </summary>
        public Event() : this(ThreadKind.Main, false)
        {
        }

        /// <param name="threadKind">The thread the event is used on.</param>
        /// <param name="uniqueListeners">When true, a listener that is already subscribed is not added again.</param>
        public Event(ThreadKind threadKind, bool uniqueListeners)
        {
            _threadKind = threadKind;
            _uniqueListeners = uniqueListeners;
        }

        public void Subscribe(TListener listener)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);
            if (_uniqueListeners && _listeners.Contains(listener))
            {
                return;
            }

            _listeners.Add(listener);
        }

        public void Unsubscribe(TListener listener)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);
            _listeners.Remove(listener);
        }

        /// <summary>
        /// Calls the action for each listener. A listener may unsubscribe during the call.
        /// </summary>
        public void ForEachListener(Action<TListener> action)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);
            foreach (var listener in _listeners.ToArray())
            {
                action(listener);
            }
        }
    }
}
