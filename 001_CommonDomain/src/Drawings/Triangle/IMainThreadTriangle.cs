/*
 * Marker interface for a triangle drawing that adds nothing to its base.
 */
namespace Common.Domain.Drawings.Triangle
{
    public interface IMainThreadTriangle : IMainThreadDrawing
    {
    }
}
