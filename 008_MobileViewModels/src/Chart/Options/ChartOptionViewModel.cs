/*
 * Checkbox view model for one ChartOption flag inside the persisted chart settings' Options bit
 * set. IsSelected starts from whether the flag is set. Setting it triggers OnChanged, which sets
 * or clears the flag in the persistence service and raises notification. Changes made elsewhere
 * arrive through OptionsUpdated and are copied into the field only when they differ from the
 * current state.
 */
using Core.Container.Attributes;

using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Options;

[Export(InstanceKind.InstancePerLifetimeScope, "Chart", typeof(IChartOptionViewModel))]
public class ChartOptionViewModel : ViewModel, IChartOptionViewModel
{
    private readonly ChartOption _chartOption;
    private readonly IChartSettingsPersistenceService _chartSettingsPersistenceService;
    private readonly IMobileThreadSafeField<bool> _isSelectedField;

    public ChartOptionViewModel(ChartOption chartOption,
                                IChartSettingsPersistenceService chartSettingsPersistenceService)
    {
        _chartOption = chartOption;
        _chartSettingsPersistenceService = chartSettingsPersistenceService;

        _chartSettingsPersistenceService.OptionsUpdated += OnOptionsUpdated;

        // Seeded from the current flag state; OnChanged is the callback for later changes to the
        // field.
        _isSelectedField = MobileThreadSafeFields.CreateMutable(
            owner: this,
            value: _chartSettingsPersistenceService.Options.HasBitFlag(_chartOption),
            onChanged: OnChanged);
    }

    public string Name => _chartOption.ToDisplayName();

    public bool IsSelected
    {
        get => _isSelectedField.Get();
        set => _isSelectedField.Set(value, nameof(IsSelected));
    }
    
    private void OnOptionsUpdated()
    {
        // Returns early when the flag already matches IsSelected, as it does when this view
        // model's own change caused the update, so no extra set happens.
        if (_chartSettingsPersistenceService.Options.HasBitFlag(_chartOption) == IsSelected)
        {
            return;
        }
        _isSelectedField.Set(value: _chartSettingsPersistenceService.Options.HasBitFlag(_chartOption),
                             "OnOptionsUpdated");
    }

    private void OnChanged(bool latestValue)
    {
        if (latestValue)
        {
            // Only this option's bits change. For example, Options 0101 with option 0010 becomes
            // 0111, and clearing option 0100 from 0111 leaves 0011.
            _chartSettingsPersistenceService.Options |= _chartOption;
        }
        else
        {
            _chartSettingsPersistenceService.Options &= ~_chartOption;
        }
        RaisePropertyChanged(nameof(IsSelected));
    }

    public void Dispose()
    {
        // Unsubscribing stops the persistence service from calling back into a disposed field.
        _chartSettingsPersistenceService.OptionsUpdated -= OnOptionsUpdated;
        _isSelectedField.Dispose();
    }
}
