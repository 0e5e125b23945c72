/*
 * Shape entry for a rectangle drawing whose icon shows where its point currently sits within the
 * rectangle. On construction, and whenever points are updated from either thread, the detection
 * service computes the position of this entry's shape from the rectangle. The result is turned
 * into an icon with ToIcon, replacing the icon given to the constructor. Selection and tap
 * behaviour come from the generic shape entry.
 */
using System;
using System.Collections.Generic;

using Common.Domain.Drawings;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Selection;

using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.RectangleSettings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

public class RectangleParametersSheetShapeParameterViewModel
    : DrawingParametersSheetShapeParameterViewModel<IMainThreadRectangle>
{
    private readonly RectangleSelectedShape _currentShape;
    /// <summary>
    /// The base keeps its drawing reference private, so this class stores its own typed reference
    /// for the detection service.
    /// </summary>
    private readonly IMainThreadRectangle _mainThreadDrawing;
    private readonly IRectangleSelectedPointPositionDetectionService _rectangleSelectedPointPositionDetectionService;

    public RectangleParametersSheetShapeParameterViewModel(
        IMobileRelayCommandFactory mobileRelayCommandFactory,
        IRectangleSelectedPointPositionDetectionService rectangleSelectedPointPositionDetectionService,
        Func<IEnumerable<IParameterViewModel>> parameterViewModelFactory,
        SheetDrawingParameterIcon icon,
        IMainThreadChartColorsViewModel mainThreadChartColorsViewModel,
        SelectedRectangle selectedShapeToCompare,
        IMainThreadRectangle mainThreadDrawing,
        bool isGroupStarter = false) : base(mobileRelayCommandFactory,
                                            parameterViewModelFactory,
                                            icon,
                                            mainThreadChartColorsViewModel,
                                            selectedShapeToCompare,
                                            mainThreadDrawing,
                                            isGroupStarter)
    {
        _rectangleSelectedPointPositionDetectionService = rectangleSelectedPointPositionDetectionService;
        _mainThreadDrawing = mainThreadDrawing;
        // The SelectedRectangle is unwrapped to its RectangleSelectedShape value, which is what
        // the detection service works on.
        _currentShape = selectedShapeToCompare.Value;

        _mainThreadDrawing.PointsUpdatedFromUiThread += OnPointsUpdated;
        _mainThreadDrawing.PointsUpdatedFromMainThread += OnPointsUpdated;
        // Runs straight away, so the icon passed to the base constructor is replaced before the
        // entry is shown.
        SetShapeIcon();
    }

    private void OnPointsUpdated(IMainThreadDrawing _)
    {
        SetShapeIcon();
    }

    private void SetShapeIcon()
    {
        Icon = _rectangleSelectedPointPositionDetectionService.GetPointPosition(_mainThreadDrawing, _currentShape)
                                                              .ToIcon();
    }

    public override void Dispose()
    {
        // Detached before base disposal disposes the icon field, so a late points update cannot
        // write into it.
        _mainThreadDrawing.PointsUpdatedFromUiThread -= OnPointsUpdated;
        _mainThreadDrawing.PointsUpdatedFromMainThread -= OnPointsUpdated;
        base.Dispose();
    }
}
