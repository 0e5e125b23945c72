/*
 * Holds a ready flag that may only be read or written on the thread kind given at construction,
 * and announces each real change through three Action events and a listener event; subclasses
 * change it through the protected IsReady setter.
 */
using System;
using Common.Domain.Application.Events;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Application.Ready {
    public abstract class ReadyStatusProviderBase : MemoryTrackingObject, IReadyStatusProviderExtended {
        private readonly Event<IIsReadyChangedListener> _isReadyChangedEvent;
        private readonly ThreadKind _threadKind;
        private bool _isReady;

        protected ReadyStatusProviderBase(ThreadKind threadKind = ThreadKind.Ui) {
            _threadKind = threadKind;
            ThreadAssert.AlwaysThreadIs(_threadKind);
            _isReadyChangedEvent = new Event<IIsReadyChangedListener>(_threadKind, true);
        }

        protected bool IsReadyWasRead { get; private set; }

        public bool IsReady {
            get {
                ThreadAssert.AlwaysThreadIs(_threadKind);
                IsReadyWasRead = true;
                return _isReady;
            }
            protected set {
                ThreadAssert.AlwaysThreadIs(_threadKind);

                // Writing the current value returns here, so events fire only on a real flip.
                if (_isReady == value) {
                    return;
                }

                // Stored before notifying, so the hook and all handlers see the new value; order
                // is hook, IsReadyChanged, Ready or NotReady, then listeners.
                _isReady = value;

                OnBeforeIsReadyChangedRaised();

                IsReadyChanged.Raise();

                if (value) {
                    Ready.Raise();
                } else {
                    NotReady.Raise();
                }

                _isReadyChangedEvent.ForEachListener(l => l.OnIsReadyChanged(this));
            }
        }

        public event Action Ready;
        public event Action NotReady;
        public event Action IsReadyChanged;

        public IEvent<IIsReadyChangedListener> IsReadyChangedEvent {
            get { return _isReadyChangedEvent; }
        }

        protected virtual void OnBeforeIsReadyChangedRaised() {}

        protected void InitializeIsReadyWithoutTriggeringEvents(bool isReady) {
            // Bypasses the thread check, hook and events, so no one is told of this starting
            // value.
            _isReady = isReady;
        }
    }
}
