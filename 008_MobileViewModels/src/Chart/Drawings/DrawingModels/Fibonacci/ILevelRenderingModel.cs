using Common.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci
{
    /// <summary>
    /// One level line of a Fibonacci drawing: its percentage, the price it stands for and where it
    /// is drawn.
    /// </summary>
    public interface ILevelRenderingModel
    {
        double Percentage { get; }
        double Price { get; set; }
        PixelCoordinates StartPixelCoordinates { get; set; }
        PixelCoordinates EndPixelCoordinates { get; set; }
    }
}
