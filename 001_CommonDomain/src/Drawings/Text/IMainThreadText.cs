/*
 * Marker interface for a text drawing that adds nothing to its base.
 */
namespace Common.Domain.Drawings.Text
{
    public interface IMainThreadText : IMainThreadDrawing
    {
    }
}
