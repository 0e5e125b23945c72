/*
 * Exposes a value source to bindings: Value reads the source on every get, and each ValueChanged
 * from the source is forwarded as a PropertyChanged for Value. The subscription made in the
 * constructor is removed in Dispose before the source itself is disposed.
 */
using Common.Domain.ValueSources;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.ValueSources.Threading
{
    /// <summary>
    /// Owns its source: disposing the view model disposes the source.
    /// </summary>
    public sealed class ThreadSafeValueSourceViewModel<T> : ViewModel, IThreadSafeValueSourceViewModel<T>
    {
        #region Construction

        public ThreadSafeValueSourceViewModel(IValueSourcePerDependency<T> valueSource)
        {
            _valueSource = valueSource;
            _valueSource.ValueChanged += OnValueChanged;
        }

        #endregion

        #region IThreadSafeValueSourceViewModel

        public T Value => _valueSource.Value;

        public void Dispose()
        {
            // Unsubscribing first keeps a change raised while the source is being disposed from
            // reaching this view model.
            _valueSource.ValueChanged -= OnValueChanged;
            _valueSource.Dispose();
        }

        #endregion

        #region Methods

        private void OnValueChanged()
        {
            RaisePropertyChanged(nameof(Value));
        }

        #endregion

        #region Fields

        private readonly IValueSourcePerDependency<T> _valueSource;

        #endregion
    }
}
