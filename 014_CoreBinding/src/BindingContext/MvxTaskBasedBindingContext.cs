using System;
using System.Collections.Generic;
using Core.Binding.Bindings;

namespace Core.Binding.BindingContext
{
    /// <summary>
    /// A binding context: a new data context is handed to every registered binding, then
    /// DataContextChanged is raised. The work runs on the thread that sets the data context, the
    /// views' thread.
    /// </summary>
    public class MvxTaskBasedBindingContext : IMvxBindingContext
    {
        #region Fields

        private readonly List<IMvxUpdateableBinding> _bindings = new List<IMvxUpdateableBinding>();
        private object _dataContext;

        #endregion

        #region Constructors

        public MvxTaskBasedBindingContext()
        {
        }

        public MvxTaskBasedBindingContext(object dataContext)
        {
            _dataContext = dataContext;
        }

        #endregion

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get => _dataContext;
            set
            {
                if (ReferenceEquals(_dataContext, value))
                {
                    return;
                }

                _dataContext = value;
                foreach (var binding in _bindings.ToArray())
                {
                    binding.DataContext = value;
                }

                OnDataContextChange();
            }
        }

        #region Public Methods

        /// <summary>
        /// Disposes every binding: their views and sources no longer hear of each other.
        /// </summary>
        public void ClearAllBindings()
        {
            var bindings = _bindings.ToArray();
            _bindings.Clear();
            foreach (var binding in bindings)
            {
                binding.Dispose();
            }
        }

        public void RegisterBinding(IMvxUpdateableBinding binding)
        {
            _bindings.Add(binding);
        }

        #endregion

        /// <summary>
        /// Raises DataContextChanged; a subclass may hold it back.
        /// </summary>
        protected virtual void OnDataContextChange()
        {
            DataContextChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
