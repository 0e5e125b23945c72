using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Learns where its view lies on the screen.
    /// </summary>
    public interface IBoundsViewModel
    {
        Bounds Bounds { set; }
    }
}
