/*
 * Shows the recently used indicator names stored in ChartIndicatorsMemento as menu items, each
 * with a command that picks it. Picking adds the name to the memento's chart indicators, moves the
 * name to the front of the recent list, starts a save of the memento type, and rebuilds the list.
 * Search and Edit are built with a predicate that always returns false, so they are never enabled.
 */
using System.Linq;
using Common.Domain.Persistence;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.IndicatorList.Menu
{
    /// <summary>
    /// A recently used indicator picked goes on the chart and to the top of the list; both are
    /// saved. Search and Edit lead to the indicator list, which is not in the build yet, so they
    /// stay off.
    /// </summary>
    [Export(InstanceKind.InstancePerDependency, typeof(IChartIndicatorSheetViewModel))]
    public sealed class ChartIndicatorSheetViewModel : ViewModel, IChartIndicatorSheetViewModel
    {
        #region Fields

        private readonly ChartIndicatorsMemento _memento;
        private readonly IPersistenceService _persistenceService;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        #endregion

        #region Construction

        public ChartIndicatorSheetViewModel(ChartIndicatorsMemento memento,
                                            IPersistenceService persistenceService,
                                            IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                            IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _memento = memento;
            _persistenceService = persistenceService;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            // Both commands have empty actions and constant false predicates, so running them
            // would do nothing.
            Search = mobileRelayCommandFactory.Create(() => { }, () => false, true);
            Edit = mobileRelayCommandFactory.Create(() => { }, () => false, true);
            ShowRecentlyUsed();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Property initializers run before the constructor body, so the collection exists when the
        /// constructor calls ShowRecentlyUsed.
        /// </summary>
        public IUIThreadCollection<IIndicatorMenuItemViewModel> RecentlyUsedIndicators { get; } = new UIThreadCollection<IIndicatorMenuItemViewModel>();

        /// <summary>
        /// Computed from Count. Changes to the collection do not notify this property, so
        /// ShowRecentlyUsed raises it after each rebuild.
        /// </summary>
        public bool IsRecentlyUsedIndicatorsVisible => RecentlyUsedIndicators.Count > 0;

        public IMobileCommand Search { get; }

        public IMobileCommand Edit { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion

        #region Private Methods

        private void ShowRecentlyUsed()
        {
            // The list is rebuilt from scratch each time, so every item and its command is
            // recreated after each pick.
            RecentlyUsedIndicators.Clear();
            foreach (var name in _memento.RecentlyUsedIndicators)
            {
                // A C# foreach variable is a fresh variable on each iteration, so every command
                // captures its own name and picks its own indicator.
                RecentlyUsedIndicators.Add(new IndicatorMenuItemViewModel(name, _mobileRelayCommandFactory.Create(() => Pick(name), () => true, true)));
            }

            RaisePropertyChanged(nameof(IsRecentlyUsedIndicatorsVisible));
        }

        private void Pick(string name)
        {
            // The name is added without checking for an existing entry, so picking the same name
            // twice adds it twice.
            _memento.ChartIndicators.Add(name);
            // Removes every copy of the name and puts it first. Example: [A, B, C] with C picked
            // becomes [C, A, B]; picking A from [A, B] leaves [A, B].
            _memento.RecentlyUsedIndicators = _memento.RecentlyUsedIndicators.Where(n => n != name).Prepend(name).ToList();
            // The save is started by memento type and not awaited, and the list is rebuilt
            // straight away from the in-memory memento.
            _persistenceService.SaveMementoByTypeAsync(typeof(ChartIndicatorsMemento)).IgnoreResult();
            ShowRecentlyUsed();
        }

        #endregion
    }
}
