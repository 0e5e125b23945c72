/*
 * Attaches a handler to the target's event in the constructor, so the event is wired before
 * SubscribeToEvents, which has nothing left to do. SetValue only stores the command. Each raise of
 * the event checks CanExecute(null) and then calls Execute(null), ignoring the event's arguments.
 */
using System;
using System.Reflection;
using System.Windows.Input;

namespace Core.Binding.Bindings.Target
{
    /// <summary>
    /// Binds an event of the target to a command: each time the event is raised, the bound command
    /// runs if it can.
    /// </summary>
    public class MvxEventNameTargetBinding : IMvxTargetBinding
    {
        #region Fields

        private readonly EventInfo _event;
        /// <summary>
        /// Kept so that Dispose removes the same delegate instance the constructor added.
        /// </summary>
        private readonly Delegate _handler;
        private ICommand _command;
        private object _target;

        #endregion

        #region Constructors

        public MvxEventNameTargetBinding(object target, EventInfo targetEvent)
        {
            _target = target;
            _event = targetEvent;
            // AddEventHandler accepts only a delegate of the event's own handler type, which is
            // why the handler is built from EventHandlerType.
            _handler = MvxEventHandlers.Create(targetEvent.EventHandlerType, OnEvent);
            _event.AddEventHandler(target, _handler);
        }

        #endregion

        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged
        {
            // The target side never pushes values back, so subscriptions are accepted and dropped,
            // and this event never fires.
            add { }
            remove { }
        }

        #region Properties

        public BindingMode DefaultMode => BindingMode.OneWay;

        public Type TargetType => typeof(ICommand);

        #endregion

        #region Public Methods

        public void SetValue(object value)
        {
            // Any value that is not an ICommand, including null, clears the command; after that,
            // raising the event does nothing.
            _command = value as ICommand;
        }

        public void SubscribeToEvents()
        {
        }

        public void Dispose()
        {
            // Setting _target to null makes a second Dispose skip the removal.
            if (_target != null)
            {
                _event.RemoveEventHandler(_target, _handler);
                _target = null;
                _command = null;
            }
        }

        #endregion

        #region Private Methods

        private void OnEvent()
        {
            if (_command != null && _command.CanExecute(null))
            {
                _command.Execute(null);
            }
        }

        #endregion
    }
}
