using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Binding.Bindings.Source
{
    /// <summary>
    /// Follows a source path from a data context: it listens to PropertyChanged on every object
    /// along the path and calls back when any of them changes a step's value (or all of its
    /// values, with an empty property name), so that a nested path follows its parents too.
    /// </summary>
    public sealed class MvxSourceObserver : IDisposable
    {
        #region Fields

        private readonly Action _changed;
        private readonly List<INotifyPropertyChanged> _listened = new List<INotifyPropertyChanged>();
        // The step each listened owner reads: an owner that does not notify is skipped, so the
        // two indexes differ after it.
        private readonly List<int> _listenedSteps = new List<int>();
        private readonly MvxSourcePath _path;
        private object _dataContext;

        #endregion

        #region Constructors

        public MvxSourceObserver(MvxSourcePath path, Action changed)
        {
            _path = path;
            _changed = changed;
        }

        #endregion

        /// <summary>
        /// Setting it listens along the path from the new data context; nothing is called back.
        /// </summary>
        public object DataContext
        {
            set
            {
                _dataContext = value;
                Listen();
            }
        }

        #region Public Methods

        /// <summary>
        /// False when a step before the last has no object to read from.
        /// </summary>
        public bool TryGetValue(out object value)
        {
            value = _dataContext;
            foreach (var step in _path.Steps)
            {
                if (value == null)
                {
                    return false;
                }

                value = step.GetValue(value);
            }

            return _dataContext != null;
        }

        /// <summary>
        /// Sets the path's last member; false when there is no object to set it on.
        /// </summary>
        public bool TrySetValue(object value)
        {
            var owner = _dataContext;
            var steps = _path.Steps;
            for (var i = 0; i < steps.Count - 1 && owner != null; i++)
            {
                owner = steps[i].GetValue(owner);
            }

            if (owner == null || steps.Count == 0)
            {
                return false;
            }

            steps[steps.Count - 1].SetValue(owner, value);
            return true;
        }

        public void Dispose()
        {
            _dataContext = null;
            Listen();
        }

        #endregion

        #region Private Methods

        private void Listen()
        {
            foreach (var listened in _listened)
            {
                listened.PropertyChanged -= OnPropertyChanged;
            }

            _listened.Clear();
            _listenedSteps.Clear();
            var owner = _dataContext;
            for (var i = 0; i < _path.Steps.Count; i++)
            {
                var step = _path.Steps[i];
                if (owner == null)
                {
                    break;
                }

                if (owner is INotifyPropertyChanged notifying)
                {
                    notifying.PropertyChanged += OnPropertyChanged;
                    _listened.Add(notifying);
                    _listenedSteps.Add(i);
                }

                owner = step.GetValue(owner);
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var listenedIndex = _listened.IndexOf(sender as INotifyPropertyChanged);
            var index = listenedIndex < 0 ? -1 : _listenedSteps[listenedIndex];
            if (index < 0 || !string.IsNullOrEmpty(e.PropertyName) && e.PropertyName != _path.Steps[index].Name)
            {
                return;
            }

            // A parent's new value changes what the later steps listen to.
            if (index < _path.Steps.Count - 1)
            {
                Listen();
            }

            _changed();
        }

        #endregion
    }
}
