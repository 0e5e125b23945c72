using System;
using System.Collections.Generic;
using Common.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending
{
    /// <summary>
    /// The expiry of a pending order, in local time. While it is on, it must lie in the future; the
    /// duration tells the time left until it.
    /// </summary>
    public sealed class PendingOrderExpiryViewModel : ViewModel, IPendingOrderExpiryViewModel
    {
        #region Fields

        private readonly DurationSource _duration = new DurationSource();
        private bool _isEnabled;
        private DateTime? _date;
        private TimeSpan? _time;

        #endregion

        public PendingOrderExpiryViewModel(DateTime? expiry)
        {
            _isEnabled = expiry.HasValue;
            _date = expiry?.Date;
            _time = expiry?.TimeOfDay;
            _duration.Compute = () => Expiry.HasValue ? (Expiry.Value - DateTime.Now).ToString(@"d\d\ hh\:mm") : null;
            Duration = new ThreadSafeValueSourceViewModel<string>(_duration);
        }

        #region Properties

        public bool IsEnabled
        {
            get => _isEnabled;
            set => Set(ref _isEnabled, value);
        }

        public DateTime? Date
        {
            get => _date;
            set => Set(ref _date, value);
        }

        public TimeSpan? Time
        {
            get => _time;
            set => Set(ref _time, value);
        }

        /// <summary>
        /// When the order expires; null while the expiry is off or not fully given.
        /// </summary>
        public DateTime? Expiry => _isEnabled && _date.HasValue && _time.HasValue ? _date.Value.Date + _time.Value : null;

        public IThreadSafeValueSourceViewModel<string> Duration { get; }

        public IDictionary<string, string> Errors { get; } = new Dictionary<string, string> { { nameof(Date), null }, { nameof(Time), null } };

        #endregion

        private void Set<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (!SetProperty(ref field, value, propertyName))
            {
                return;
            }

            Errors[nameof(Date)] = Expiry <= DateTime.Now ? MobileStrings.ExpiryMustBeInTheFuture : null;
            RaisePropertyChanged(nameof(Errors));
            RaisePropertyChanged(nameof(Expiry));
            _duration.Raise();
        }

        /// <summary>
        /// The time left, worked out when it is read.
        /// </summary>
        private sealed class DurationSource : IValueSourcePerDependency<string>
        {
            public Func<string> Compute;

            public string Value => Compute();

            public event Action ValueChanged;

            public void Raise() => ValueChanged?.Invoke();

            public void Dispose()
            {
            }
        }
    }
}
