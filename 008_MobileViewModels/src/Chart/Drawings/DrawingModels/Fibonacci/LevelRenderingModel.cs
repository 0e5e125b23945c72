/*
 * Holds one level's fixed percentage, plus the price and pixel ends that
 * FibonacciLevelsService.AdjustLevels fills in; until then they keep their default values.
 */
using Common.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci
{
    public sealed class LevelRenderingModel : ILevelRenderingModel
    {
        public LevelRenderingModel(double percentage)
        {
            Percentage = percentage;
        }

        public double Percentage { get; }
        public double Price { get; set; }
        public PixelCoordinates StartPixelCoordinates { get; set; }
        public PixelCoordinates EndPixelCoordinates { get; set; }
    }
}
