/*
 * Marker interface for a beam drawing that adds nothing to IMainThreadDrawing.
 */
namespace Common.Domain.Drawings.Beam
{
    public interface IMainThreadBeam : IMainThreadDrawing
    {
    }
}
