/*
 * Sheet entry tied to one selectable shape of a drawing. It counts as selected exactly when the
 * drawing's selected shape equals the shape it was built with, and tapping it makes that shape the
 * drawing's selection. One handler follows selection updates from both the UI thread and the main
 * thread. The constructor runs that handler once so the flag is correct before any event arrives.
 * Dispose detaches both subscriptions before base disposal.
 */
using System;
using System.Collections.Generic;

using Common.Domain.Drawings;
using Common.Domain.Drawings.Selection;

using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

public class DrawingParametersSheetShapeParameterViewModel<TMainThreadDrawing>
    : DrawingParametersSheetParameterViewModel, IDrawingParametersSheetShapeParameterViewModel
    where TMainThreadDrawing : IMainThreadDrawing
{
    private readonly TMainThreadDrawing _mainThreadDrawing;

    public DrawingParametersSheetShapeParameterViewModel(
        IMobileRelayCommandFactory mobileRelayCommandFactory,
        Func<IEnumerable<IParameterViewModel>> parameterViewModelFactory,
        SheetDrawingParameterIcon icon,
        IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
        SelectedShape selectedShapeToCompare,
        TMainThreadDrawing mainThreadDrawing,
        bool isGroupStarter = false) : base(mobileRelayCommandFactory,
                                            parameterViewModelFactory,
                                            icon,
                                            mainThreadChartColorsViewModel,
                                            isGroupStarter)
    {
        SelectedShape = selectedShapeToCompare;
        _mainThreadDrawing = mainThreadDrawing;

        _mainThreadDrawing.SelectedShapeUpdatedFromUiThread += OnSelectedShapeChangedFromMainThread;
        _mainThreadDrawing.SelectedShapeChangedFromMainThread += OnSelectedShapeChangedFromMainThread;

        // Initial sync: without it, IsSelected would stay false until the first selection event,
        // even when this shape is already selected.
        OnSelectedShapeChangedFromMainThread(_mainThreadDrawing);
    }

    public SelectedShape SelectedShape { get; }

    private void OnSelectedShapeChangedFromMainThread(IMainThreadDrawing mainThreadDrawing)
    {
        // Compared with ==, so selection follows whatever equality SelectedShape defines for that
        // operator.
        IsSelected = mainThreadDrawing.SelectedShape == SelectedShape;
    }

    protected override void OnTapPerformed()
    {
        // Tapped is raised to listeners first, and only then is this shape pushed to the drawing
        // as its selection.
        base.OnTapPerformed();

        _mainThreadDrawing.SetSelectedShapeFromMainThread(SelectedShape);
    }

    public override void Dispose()
    {
        // Both events share one handler, so each subscription is removed separately.
        _mainThreadDrawing.SelectedShapeUpdatedFromUiThread -= OnSelectedShapeChangedFromMainThread;
        _mainThreadDrawing.SelectedShapeChangedFromMainThread -= OnSelectedShapeChangedFromMainThread;
        base.Dispose();
    }
}
