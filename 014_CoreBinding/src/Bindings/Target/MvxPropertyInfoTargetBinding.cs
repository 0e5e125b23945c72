using System;
using System.Reflection;

namespace Core.Binding.Bindings.Target
{
    /// <summary>
    /// Binds a public property of the target by reflection. When the target also has an event
    /// named after the property with "Changed" (Text and TextChanged), the binding is two-way by
    /// default and that event carries the property's new value back.
    /// </summary>
    public class MvxPropertyInfoTargetBinding : IMvxTargetBinding
    {
        #region Fields

        private readonly EventInfo _changedEvent;
        private readonly PropertyInfo _property;
        private Delegate _handler;
        private object _target;

        #endregion

        #region Constructors

        public MvxPropertyInfoTargetBinding(object target, PropertyInfo property)
        {
            _target = target;
            _property = property;
            _changedEvent = target.GetType().GetEvent(property.Name + "Changed");
        }

        #endregion

        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        #region Properties

        public BindingMode DefaultMode => _changedEvent != null && _property.CanRead ? BindingMode.TwoWay : BindingMode.OneWay;

        public Type TargetType => _property.PropertyType;

        #endregion

        #region Public Methods

        public void SetValue(object value)
        {
            if (_target != null && _property.CanWrite)
            {
                _property.SetValue(_target, MvxValueConversion.ToType(value, _property.PropertyType));
            }
        }

        /// <summary>
        /// Hooks the "Changed" event, whatever its delegate type, to read the property afresh.
        /// </summary>
        public void SubscribeToEvents()
        {
            if (_changedEvent == null || _handler != null)
            {
                return;
            }

            _handler = MvxEventHandlers.Create(_changedEvent.EventHandlerType, OnTargetChanged);
            _changedEvent.AddEventHandler(_target, _handler);
        }

        public void Dispose()
        {
            if (_handler != null && _target != null)
            {
                _changedEvent.RemoveEventHandler(_target, _handler);
            }

            _target = null;
        }

        #endregion

        #region Private Methods

        private void OnTargetChanged()
        {
            if (_target != null)
            {
                ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(_property.GetValue(_target)));
            }
        }

        #endregion
    }
}
