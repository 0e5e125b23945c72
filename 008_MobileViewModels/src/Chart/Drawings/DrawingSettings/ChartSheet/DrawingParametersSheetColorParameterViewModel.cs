/*
 * Sheet entry that exposes a drawing's current colour for binding. Color is a calculated field
 * that reads the drawing's colour and is recomputed on each SettingsChanged event from the
 * drawing, so the view sees colour edits made anywhere on that drawing. Dispose runs the base
 * disposal and then removes the event handler.
 */
using System;
using System.Collections.Generic;

using Core.Container.Attributes;
using Core.Framework.Extension.System;

using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

using Common.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

public class DrawingParametersSheetColorParameterViewModel
    : DrawingParametersSheetParameterViewModel, IDrawingParametersSheetColorParameterViewModel
{
    private readonly ICalculatedField<Color> _colorField;
    private readonly IMainThreadDrawing _drawing;

    public DrawingParametersSheetColorParameterViewModel(
        IMobileRelayCommandFactory mobileRelayCommandFactory,
        Func<IEnumerable<IParameterViewModel>> parameterViewModelFactory,
        SheetDrawingParameterIcon icon,
        IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
        IMainThreadDrawing drawing,
        bool isGroupStarter = false) : base(mobileRelayCommandFactory,
                                            parameterViewModelFactory,
                                            icon,
                                            mainThreadChartColorsViewModel,
                                            isGroupStarter)
    {
        _drawing = drawing;

        _drawing.SettingsChanged += DrawingSettingsChanged;
        // The field raises change notification under the name "Color", matching the Color property
        // below. Its value is recomputed from _drawing.Color only when Refresh is called.
        _colorField = CalculatedFields.CreateCalculatedField(owner: this,
                                                             propertyName: nameof(Color),
                                                             calculateValue: () => _drawing.Color);
    }

    public Color Color => _colorField.Value;

    private void DrawingSettingsChanged(IMainThreadDrawing obj)
    {
        // Every settings change triggers a refresh, whether or not the colour itself changed.
        _colorField.Refresh();
    }

    public override void Dispose()
    {
        base.Dispose();
        // Removing the handler stops the drawing from keeping this instance alive through its
        // event and from refreshing a field after disposal.
        _drawing.SettingsChanged -= DrawingSettingsChanged;
    }
}
