using System;
using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.History.Filter
{
    /// <summary>
    /// How the history tabs sort and which deals they show. The tabs and the filter screen share
    /// one instance; <see cref="Changed"/> tells the tabs to apply it again.
    /// </summary>
    public interface IHistoryFilterViewModel : INavigatableViewModel, IViewModelWithValidation
    {
        IReadOnlyList<HistoryFilterSortByOptions> SortByOptions { get; }

        HistoryFilterSortByOptions SortBy { get; set; }

        IReadOnlyList<HistoryFilterSortType> SortTypeOptions { get; }

        HistoryFilterSortType SortingType { get; set; }

        IReadOnlyList<HistoryFilterPeriod> PeriodOptions { get; }

        HistoryFilterPeriod Period { get; set; }

        /// <summary>
        /// First day of the custom period, local time.
        /// </summary>
        DateTime FromDate { get; set; }

        /// <summary>
        /// Last day of the custom period, included, local time.
        /// </summary>
        DateTime ToDate { get; set; }

        bool IsCustomPeriodControlsAvailable { get; }

        bool IsInDefaultState { get; }

        IMobileCommand ResetDefaultCommand { get; }

        /// <summary>
        /// True when the deal's local execution time falls in the period.
        /// </summary>
        bool IsInPeriod(DateTime localTime);

        event Action Changed;
    }
}
