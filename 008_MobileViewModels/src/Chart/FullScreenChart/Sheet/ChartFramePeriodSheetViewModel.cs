/*
 * Builds the sheet's item list from a persisted memento in one of two modes, rebuilds the whole
 * list on each switch, and always ends the list with the same footer, whose command flips the
 * mode. A tap either sets the selected period or edits the favourites held in the memento. It then
 * refreshes the highlight on the items already shown, without rebuilding, and starts saving the
 * memento without waiting for the result.
 */
using System;
using System.Linq;
using Common.Domain;
using Common.Domain.Chart;
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Shows the favourite time frames, and a tap picks one for the chart. The footer switches to
    /// every time frame, where a tap marks or unmarks a favourite: at most
    /// <see cref="Constants.MaxFavoriteChartFramePeriods"/>, and never none. Each change is saved.
    /// </summary>
    [Export(InstanceKind.InstancePerDependency, typeof(IChartFramePeriodSheetViewModel))]
    public sealed class ChartFramePeriodSheetViewModel : ViewModel, IChartFramePeriodSheetViewModel
    {
        #region Fields

        /// <summary>
        /// Shared mutable state: OnClick changes its favourites list and selection in place before
        /// saving.
        /// </summary>
        private readonly ChartFramePeriodsMemento _memento;
        private readonly IPersistenceService _persistenceService;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IChartFramePeriodFooterViewModel _footer;
        private bool _isEditingFavorites;

        #endregion

        #region Construction

        public ChartFramePeriodSheetViewModel(ChartFramePeriodsMemento memento,
                                              IPersistenceService persistenceService,
                                              IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                              IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _memento = memento;
            _persistenceService = persistenceService;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            // One footer instance is reused across rebuilds, and its command reads
            // _isEditingFavorites at tap time, so every tap switches away from the current mode.
            _footer = new ChartFramePeriodFooterViewModel(
                mobileRelayCommandFactory.Create(() => ShowItems(!_isEditingFavorites), () => true, true), mainThreadChartColorsViewModel);
            // Starts in picking mode, which shows only the favourites.
            ShowItems(false);
        }

        #endregion

        #region Properties

        public IUIThreadCollection<IViewModel> Items { get; } = new UIThreadCollection<IViewModel>();

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion

        #region Private Methods

        private void ShowItems(bool isEditingFavorites)
        {
            // Set before the loop, because IsHighlighted reads the mode for every item.
            _isEditingFavorites = isEditingFavorites;
            var framePeriods = isEditingFavorites
                ? Enum.GetValues(typeof(ChartFramePeriod)).Cast<ChartFramePeriod>().ToList()
                : _memento.FavoriteFramePeriods.ToList();
            Items.Clear();
            foreach (var framePeriod in framePeriods)
            {
                // Declared before the command so the lambda captures the variable and sees the
                // item assigned on the next line; each iteration gets its own variable.
                FavoriteChartFramePeriodViewModel item = null;
                var clickCommand = _mobileRelayCommandFactory.Create(() => OnClick(item), () => true, true);
                item = new FavoriteChartFramePeriodViewModel(framePeriod, IsHighlighted(framePeriod), clickCommand, MainThreadChartColorsViewModel);
                Items.Add(item);
            }

            Items.Add(_footer);
        }

        /// <summary>
        /// The time frame shown while picking; a favourite while editing the favourites.
        /// </summary>
        private bool IsHighlighted(ChartFramePeriod framePeriod) => _isEditingFavorites
            ? _memento.FavoriteFramePeriods.Contains(framePeriod)
            : _memento.SelectedFramePeriod == framePeriod;

        private void OnClick(FavoriteChartFramePeriodViewModel item)
        {
            var favorites = _memento.FavoriteFramePeriods;
            if (!_isEditingFavorites)
            {
                // Picking neither rebuilds the list nor closes the sheet; only the highlight
                // refresh and the save follow.
                _memento.SelectedFramePeriod = item.FramePeriod;
            }
            else if (favorites.Contains(item.FramePeriod))
            {
                // The last favourite cannot be removed, so the tap is ignored and nothing is
                // saved.
                if (favorites.Count == 1)
                {
                    return;
                }

                favorites.Remove(item.FramePeriod);
            }
            else
            {
                // A tap past the limit is ignored, with no highlight refresh and no save.
                if (favorites.Count >= Constants.MaxFavoriteChartFramePeriods)
                {
                    return;
                }

                // Favourites keep the order of the time frames, shortest first.
                favorites.Add(item.FramePeriod);
                favorites.Sort();
            }

            // In picking mode this moves the highlight to the tapped period, and in editing mode
            // it marks the favourites; the items stay the same objects.
            foreach (var shown in Items.OfType<FavoriteChartFramePeriodViewModel>())
            {
                shown.IsSelected = IsHighlighted(shown.FramePeriod);
            }

            // The returned task is passed to IgnoreResult instead of being awaited, so the tap
            // does not wait for the save.
            _persistenceService.SaveMementoByTypeAsync(typeof(ChartFramePeriodsMemento)).IgnoreResult();
        }

        #endregion
    }
}
