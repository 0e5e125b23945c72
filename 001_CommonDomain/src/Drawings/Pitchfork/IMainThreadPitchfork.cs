/*
 * Marker interface for a pitchfork drawing that adds nothing to its base.
 */
namespace Common.Domain.Drawings.Pitchfork
{
    public interface IMainThreadPitchfork : IMainThreadDrawing
    {
    }
}
