/*
 * Backs the tool panel for a selected price alert. Select sets the alert and its price digits,
 * closes any open edit sheet, and re-queries the three commands, which are enabled only while an
 * alert is selected. Duplicate creates a new alert with the same side and price. Edit opens an
 * edit sheet on the first tap and reads its price on the second, and Remove clears the selection
 * before asking the service to remove the alert. A handler on the service's PriceAlertsChanged
 * event keeps the selection in step with the alerts.
 */
using System.Linq;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// The edit button opens the edit sheet and, tapped again, closes it and sends the new price
    /// when it is above zero and differs from the alert's. The selected alert follows the server's:
    /// it is deselected once the alert fires or is removed.
    /// </summary>
    [Export("Chart", typeof(IChartPriceAlertsToolsPanelViewModel))]
    public sealed class ChartPriceAlertsToolsPanelViewModel : ViewModel, IChartPriceAlertsToolsPanelViewModel
    {
        #region Fields

        private readonly IChartPriceAlertsService _chartPriceAlertsService;
        /// <summary>
        /// Has only a read-only property, so it changes only through Select, which raises the
        /// notification.
        /// </summary>
        private ChartPriceAlert _selectedPriceAlert;
        /// <summary>
        /// Digits given to Select. They are reused to build the edit sheet and when
        /// OnPriceAlertsChanged selects again.
        /// </summary>
        private int _digits;
        /// <summary>
        /// Non-null exactly while the edit sheet is open; IsEditButtonSelected and the button
        /// colour are derived from it.
        /// </summary>
        private IChartEditPriceAlertSheetViewModel _editSheetViewModel;

        #endregion

        #region Construction

        public ChartPriceAlertsToolsPanelViewModel(IChartPriceAlertsService chartPriceAlertsService,
                                                   IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                                   IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _chartPriceAlertsService = chartPriceAlertsService;
            MainThreadChartColorsViewModel = mainThreadChartColorsViewModel;
            // Reads SelectedPriceAlert when run, so the copy matches the side and price of the
            // alert selected at tap time.
            DuplicateCommand = mobileRelayCommandFactory.Create(
                () => _chartPriceAlertsService.CreateAsync(SelectedPriceAlert.Side, SelectedPriceAlert.Price).IgnoreResult(), IsSelected, true);
            EditCommand = mobileRelayCommandFactory.Create(ToggleEdit, IsSelected, true);
            RemoveCommand = mobileRelayCommandFactory.Create(Remove, IsSelected, true);
            // Subscribed so the selection can follow alerts that the service replaces or removes.
            _chartPriceAlertsService.PriceAlertsChanged += OnPriceAlertsChanged;
        }

        #endregion

        #region Properties

        public ChartPriceAlert SelectedPriceAlert => _selectedPriceAlert;

        public IChartEditPriceAlertSheetViewModel EditSheetViewModel
        {
            get => _editSheetViewModel;
            private set
            {
                // The two derived properties have no setters, so their changes are raised here,
                // and only when the sheet instance actually changes.
                if (SetProperty(ref _editSheetViewModel, value))
                {
                    RaisePropertyChanged(nameof(IsEditButtonSelected));
                    RaisePropertyChanged(nameof(EditButtonBackgroundColor));
                }
            }
        }

        public bool IsEditButtonSelected => EditSheetViewModel != null;

        /// <summary>
        /// The sheet divider colour behind the edit button while editing, transparent otherwise.
        /// </summary>
        public Color EditButtonBackgroundColor => IsEditButtonSelected
            ? MainThreadChartColorsViewModel.Configuration.SheetPanelDivider
            : Color.FromArgb(0, 0, 0, 0);

        public IMobileCommand DuplicateCommand { get; }

        public IMobileCommand EditCommand { get; }

        public IMobileCommand RemoveCommand { get; }

        public IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Can be called with null to clear the selection, as Remove and OnPriceAlertsChanged do.
        /// The edit sheet is reset here, so switching to another alert discards an unsent price.
        /// </summary>
        public void Select(ChartPriceAlert priceAlert, int digits)
        {
            _selectedPriceAlert = priceAlert;
            _digits = digits;
            EditSheetViewModel = null;
            RaisePropertyChanged(nameof(SelectedPriceAlert));
            DuplicateCommand.RaiseCanExecuteChanged();
            EditCommand.RaiseCanExecuteChanged();
            RemoveCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shared predicate for all three commands.
        /// </summary>
        private bool IsSelected()
        {
            return SelectedPriceAlert != null;
        }

        private void ToggleEdit()
        {
            var editSheet = EditSheetViewModel;
            // First tap: open a sheet seeded with the selected alert and digits. Second tap: close
            // the sheet and decide whether to send.
            if (editSheet == null)
            {
                EditSheetViewModel = new ChartEditPriceAlertSheetViewModel(SelectedPriceAlert, _digits, MainThreadChartColorsViewModel);
                return;
            }

            EditSheetViewModel = null;
            // The price is read from the local copy, since the property is already null. Example:
            // for an alert at 1.2000, a sheet price of 1.2500 sends ModifyAsync with 1.2500; a
            // sheet price of 0 or of 1.2000 sends nothing, but the sheet is closed either way.
            if (editSheet.Price > 0 && editSheet.Price != SelectedPriceAlert.Price)
            {
                _chartPriceAlertsService.ModifyAsync(SelectedPriceAlert, editSheet.Price).IgnoreResult();
            }
        }

        private void OnPriceAlertsChanged()
        {
            var selected = SelectedPriceAlert;
            // Contains uses ChartPriceAlert equality. When the selected object is no longer in the
            // list, it is looked up again by Id: a replacement with the same id becomes selected,
            // and when no alert has that id, FirstOrDefault yields null and the selection clears.
            // Either path goes through Select, which also closes the edit sheet.
            if (selected != null && !_chartPriceAlertsService.PriceAlerts.Contains(selected))
            {
                Select(_chartPriceAlertsService.PriceAlerts.FirstOrDefault(a => a.Id == selected.Id), _digits);
            }
        }

        private void Remove()
        {
            var priceAlert = SelectedPriceAlert;
            // Clearing first disables the commands and closes any edit sheet; the alert is kept in
            // a local for the service call.
            Select(null, _digits);
            _chartPriceAlertsService.RemoveAsync(priceAlert).IgnoreResult();
        }

        #endregion
    }
}
