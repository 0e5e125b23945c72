/*
 * Picks a drawing placement mode depending on whether the drawing was added from the chart.
 */
namespace Common.Domain.Drawings.PlacementMode
{
    public interface IDrawingPlacementModeDetectionService
    {
        DrawingPlacementMode GetPlacementMode(bool addedFromChart);
    }
}
