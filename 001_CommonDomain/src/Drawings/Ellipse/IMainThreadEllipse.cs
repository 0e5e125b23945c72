/*
 * Marker interface for an ellipse drawing that adds nothing to IMainThreadDrawing.
 */
namespace Common.Domain.Drawings.Ellipse
{
    public interface IMainThreadEllipse : IMainThreadDrawing
    {
    }
}
