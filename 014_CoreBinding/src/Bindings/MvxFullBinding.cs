using System;
using System.Collections.Generic;
using System.Globalization;
using Core.Binding.Bindings.Source;
using Core.Binding.Bindings.Target;
using Core.Binding.Converters;
using Core.Binding.Core;
using Core.Binding.IoC;

namespace Core.Binding.Bindings
{
    /// <summary>
    /// Joins one source path (or two, through a combiner) to a target binding. The source's value
    /// goes through the converter to the target on the main thread; a source that cannot be read
    /// gives the fallback. In two-way and one-way-to-source modes the target's changes go back
    /// through the converter to the source.
    /// </summary>
    public sealed class MvxFullBinding : IMvxUpdateableBinding
    {
        #region Fields

        private readonly Func<object, object, object> _combine;
        private readonly IValueConverter _converter;
        private readonly object _converterParameter;
        private readonly IMvxMainThreadDispatcher _dispatcher;
        private readonly object _fallback;
        private readonly bool _hasFallback;
        private readonly BindingMode _mode;
        private readonly List<MvxSourceObserver> _sources = new List<MvxSourceObserver>();
        private readonly IMvxTargetBinding _target;
        private bool _isDisposed;
        private bool _isUpdatingTarget;

        #endregion

        #region Constructors

        /// <param name="combine">Makes the target value of the two sources' values; null for one source.</param>
        /// <param name="hasFallback">Whether <paramref name="fallback"/> was given; a null fallback is a value too.</param>
        public MvxFullBinding(IMvxTargetBinding target, IReadOnlyList<MvxSourcePath> sourcePaths, BindingMode mode,
            IValueConverter converter, object converterParameter, Func<object, object, object> combine, bool hasFallback, object fallback)
        {
            _target = target;
            _mode = mode == BindingMode.Default ? target.DefaultMode : mode;
            _converter = converter;
            _converterParameter = converterParameter;
            _combine = combine;
            _hasFallback = hasFallback;
            _fallback = fallback;
            _dispatcher = Mvx.Resolve<IMvxMainThreadDispatcher>();
            foreach (var path in sourcePaths)
            {
                _sources.Add(new MvxSourceObserver(path, OnSourceChanged));
            }

            if (_mode == BindingMode.TwoWay || _mode == BindingMode.OneWayToSource)
            {
                _target.ValueChanged += OnTargetValueChanged;
                _target.SubscribeToEvents();
            }
        }

        #endregion

        /// <summary>
        /// A new data context is read at once, in every mode that updates the target.
        /// </summary>
        public object DataContext
        {
            set
            {
                foreach (var source in _sources)
                {
                    source.DataContext = value;
                }

                if (_mode != BindingMode.OneWayToSource)
                {
                    UpdateTarget();
                }
            }
        }

        #region Public Methods

        public void Dispose()
        {
            _isDisposed = true;
            _target.ValueChanged -= OnTargetValueChanged;
            _target.Dispose();
            _sources.ForEach(s => s.Dispose());
        }

        #endregion

        #region Private Methods

        private void OnSourceChanged()
        {
            if (_mode == BindingMode.OneWay || _mode == BindingMode.TwoWay)
            {
                _dispatcher.RequestMainThreadAction(UpdateTarget);
            }
        }

        private void OnTargetValueChanged(object sender, MvxTargetChangedEventArgs e)
        {
            // The target's echo of a value that the binding itself set is not a user's change.
            if (_isUpdatingTarget || _isDisposed)
            {
                return;
            }

            var value = _converter == null ? e.Value : _converter.ConvertBack(e.Value, typeof(object), _converterParameter, CultureInfo.CurrentUICulture);
            try
            {
                _sources[0].TrySetValue(value);
            }
            catch (Exception exception) when (exception is FormatException || exception is OverflowException || exception is InvalidCastException)
            {
                // Text that is not yet a number leaves the source as it was.
            }
        }

        private void UpdateTarget()
        {
            if (_isDisposed)
            {
                return;
            }

            var value = ReadSource(out var isAvailable);
            if (!isAvailable && _hasFallback)
            {
                value = _fallback;
            }
            else if (isAvailable && _converter != null)
            {
                try
                {
                    value = _converter.Convert(value, _target.TargetType, _converterParameter, CultureInfo.CurrentUICulture);
                }
                catch (ArgumentOutOfRangeException)
                {
                    // A value that the converter has no mapping for leaves the target as it was, as
                    // in the binding engine the views were written for (e.g. a notification state
                    // that has no icon).
                    return;
                }
            }

            _isUpdatingTarget = true;
            try
            {
                _target.SetValue(value);
            }
            finally
            {
                _isUpdatingTarget = false;
            }
        }

        private object ReadSource(out bool isAvailable)
        {
            isAvailable = _sources[0].TryGetValue(out var value);
            if (_combine == null)
            {
                return value;
            }

            isAvailable &= _sources[1].TryGetValue(out var second);
            return _combine(value, second);
        }

        #endregion
    }
}
