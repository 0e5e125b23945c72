using Common.Domain.Drawings.Selection;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// What the UI thread draws for one drawing, in screen pixels.
    /// </summary>
    public interface IRenderingModel
    {
        string InstanceId { get; }

        bool IsLocked { get; set; }

        /// <summary>
        /// The area that taps on the drawing fall into.
        /// </summary>
        Bounds Boundary { get; }

        IShape SelectedShape { get; }

        void Select(SelectedShape selectedShape);
    }
}
