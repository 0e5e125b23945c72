/*
 * Sheet entry that toggles a boolean drawing setting through a getter and setter supplied by the
 * caller. ParameterChecked is a calculated field over the getter and is refreshed on each
 * SettingsChanged event of the drawing. A tap writes the inverse of the shown value through the
 * setter. The tap does not call the base method, so Tapped is not raised. The entry has no child
 * parameters.
 */
using System;
using System.Linq;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

using Common.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

public class DrawingParametersSheetToggleParameterViewModel
    : DrawingParametersSheetParameterViewModel, IDrawingParametersSheetToggleParameterViewModel
{
    private readonly ICalculatedField<bool> _parameterChecked;
    private readonly Action<bool> _valueSetter;
    /// <summary>
    /// Protected so that subclasses can reach the drawing whose settings this toggle edits.
    /// </summary>
    protected readonly IMainThreadDrawing MainThreadDrawing;

    public DrawingParametersSheetToggleParameterViewModel(IMainThreadDrawing mainThreadDrawing,
                                                          Func<bool> valueGetter,
                                                          Action<bool> valueSetter,
                                                          IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                          SheetDrawingParameterIcon icon,
                                                          IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
                                                          bool isGroupStarter = false) : base(
        mobileRelayCommandFactory,
        () => Enumerable.Empty<IParameterViewModel>(),
        icon,
        mainThreadChartColorsViewModel,
        isGroupStarter)
    {
        MainThreadDrawing = mainThreadDrawing;
        _valueSetter = valueSetter;

        _parameterChecked = CalculatedFields.CreateCalculatedField(
            owner: this,
            propertyName: nameof(ParameterChecked),
            calculateValue: valueGetter);

        MainThreadDrawing.SettingsChanged += OnDrawingSettingsChanged;
    }

    public bool ParameterChecked => _parameterChecked.Value;

    private void OnDrawingSettingsChanged(IMainThreadDrawing obj)
    {
        _parameterChecked.Refresh();
    }

    protected override void OnTapPerformed()
    {
        // If ParameterChecked is true, this calls the setter with false. The displayed value
        // changes only when the drawing later raises SettingsChanged and the field is refreshed,
        // not directly here.
        _valueSetter(!ParameterChecked);
    }

    public override void Dispose()
    {
        // Unsubscribed before base disposal, so no refresh arrives during or after teardown.
        MainThreadDrawing.SettingsChanged -= OnDrawingSettingsChanged;
        base.Dispose();
    }
}
