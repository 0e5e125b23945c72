using Core.Container.Attributes;

namespace Common.Domain.Drawings.PlacementMode
{
    /// <summary>
    /// A drawing added from the chart is placed on it; one added elsewhere is made at once.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDrawingPlacementModeDetectionService))]
    public sealed class DrawingPlacementModeDetectionService : IDrawingPlacementModeDetectionService
    {
        public DrawingPlacementMode GetPlacementMode(bool addedFromChart)
        {
            return addedFromChart ? DrawingPlacementMode.OnChart : DrawingPlacementMode.Offline;
        }
    }
}
