/*
 * Holds the history filter's sort field, sort direction, period and custom date range. Every
 * property change made through Set validates the whole filter, copies the errors into Errors and
 * raises Changed only while the filter is valid. ResetDefault writes the fields directly, raises a
 * change for each property, and validates once, so a reset fires Changed at most once. IsInPeriod
 * tells, relative to the current local time, whether a time falls within the chosen period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Time;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.History.Filter
{
    /// <summary>
    /// One filter for all history tabs, so a filter picked on one tab holds on the others. Each
    /// change is checked; only a valid filter is handed on through <see cref="Changed"/>.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IHistoryFilterViewModel))]
    public class HistoryFilterViewModel : ViewModel, IHistoryFilterViewModel
    {
        #region Construction

        public HistoryFilterViewModel(ILocalTimeService localTimeService, IMobileValidator<IHistoryFilterViewModel> validator, IMobileRelayCommandFactory commandFactory)
        {
            _localTimeService = localTimeService;
            _validator = validator;
            ResetDefaultCommand = commandFactory.Create(ResetDefault, null, true);
            // Sets the defaults and validates before any handler is attached to Changed.
            ResetDefault();
        }

        #endregion

        #region IHistoryFilterViewModel

        /// <summary>
        /// The generic Enum.GetValues returns the values in declaration order.
        /// </summary>
        public IReadOnlyList<HistoryFilterSortByOptions> SortByOptions { get; } = Enum.GetValues<HistoryFilterSortByOptions>();

        public HistoryFilterSortByOptions SortBy
        {
            get => _sortBy;
            set => Set(ref _sortBy, value);
        }

        public IReadOnlyList<HistoryFilterSortType> SortTypeOptions { get; } = Enum.GetValues<HistoryFilterSortType>();

        public HistoryFilterSortType SortingType
        {
            get => _sortingType;
            set => Set(ref _sortingType, value);
        }

        public IReadOnlyList<HistoryFilterPeriod> PeriodOptions { get; } = Enum.GetValues<HistoryFilterPeriod>();

        public HistoryFilterPeriod Period
        {
            get => _period;
            set
            {
                if (Set(ref _period, value))
                {
                    // The custom date controls are shown or hidden as the period changes.
                    RaisePropertyChanged(nameof(IsCustomPeriodControlsAvailable));
                }
            }
        }

        public DateTime FromDate
        {
            get => _fromDate;
            set => Set(ref _fromDate, value);
        }

        public DateTime ToDate
        {
            get => _toDate;
            set => Set(ref _toDate, value);
        }

        public bool IsCustomPeriodControlsAvailable => Period == HistoryFilterPeriod.Custom;

        /// <summary>
        /// The dates are ignored, so the filter counts as default whatever custom dates it holds.
        /// </summary>
        public bool IsInDefaultState => SortBy == HistoryFilterSortByOptions.Time && SortingType == HistoryFilterSortType.Descending
            && Period == HistoryFilterPeriod.Last30Days;

        public IMobileCommand ResetDefaultCommand { get; }

        /// <summary>
        /// The keys are fixed, so only these two properties ever show an error; a value stays null
        /// while its property is valid.
        /// </summary>
        public IDictionary<string, string> Errors { get; } = new Dictionary<string, string>
        {
            [nameof(FromDate)] = null,
            [nameof(ToDate)] = null
        };

        public bool IsInPeriod(DateTime localTime)
        {
            var now = _localTimeService.LocalNow;
            // The windows roll from the current time of day: if now is 15 March at 14:00, LastDay
            // accepts times from 14 March at 14:00 onwards.
            return Period switch
            {
                HistoryFilterPeriod.LastDay => localTime >= now.AddDays(-1),
                HistoryFilterPeriod.Last7Days => localTime >= now.AddDays(-7),
                HistoryFilterPeriod.Last30Days => localTime >= now.AddDays(-30),
                HistoryFilterPeriod.Last90Days => localTime >= now.AddDays(-90),
                HistoryFilterPeriod.Last365Days => localTime >= now.AddDays(-365),
                HistoryFilterPeriod.Custom => localTime >= FromDate.Date && localTime < ToDate.Date.AddDays(1),
                _ => true
            };
        }

        public event Action Changed;

        #endregion

        #region Methods

        private void ResetDefault()
        {
            // Both ends are set to today's date at midnight, so a custom period starts as today
            // only.
            var today = _localTimeService.LocalNow.Date;
            // The fields are written directly so that Set does not validate and raise Changed once
            // per property.
            _sortBy = HistoryFilterSortByOptions.Time;
            _sortingType = HistoryFilterSortType.Descending;
            _period = HistoryFilterPeriod.Last30Days;
            _fromDate = today;
            _toDate = today;

            foreach (var propertyName in new[] { nameof(SortBy), nameof(SortingType), nameof(Period), nameof(FromDate), nameof(ToDate), nameof(IsCustomPeriodControlsAvailable) })
            {
                RaisePropertyChanged(propertyName);
            }

            // A single validation for the whole reset.
            OnChanged();
        }

        private bool Set<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // An unchanged value skips validation and Changed.
            if (!SetProperty(ref field, value, propertyName))
            {
                return false;
            }

            OnChanged();
            return true;
        }

        /// <summary>
        /// Checks the filter again; a valid one is handed on to the tabs.
        /// </summary>
        private void OnChanged()
        {
            var errors = _validator.ValidateAll(this);
            foreach (var propertyName in Errors.Keys.ToList())
            {
                // Every key gets the validator's error or null, and errors reported for any other
                // property are dropped.
                Errors[propertyName] = errors.GetValueOrDefault(propertyName);
            }

            // Raised once for the dictionary, because its entries change in place.
            RaisePropertyChanged(nameof(Errors));
            RaisePropertyChanged(nameof(IsInDefaultState));

            // An invalid filter updates only the errors, so the tabs keep the last valid filter.
            if (errors.Count == 0)
            {
                Changed?.Invoke();
            }
        }

        /// <summary>
        /// The tabs share this instance, so closing the filter screen keeps it.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region Fields

        private readonly ILocalTimeService _localTimeService;
        private readonly IMobileValidator<IHistoryFilterViewModel> _validator;

        private HistoryFilterSortByOptions _sortBy;
        private HistoryFilterSortType _sortingType;
        private HistoryFilterPeriod _period;
        private DateTime _fromDate;
        private DateTime _toDate;

        #endregion
    }
}
