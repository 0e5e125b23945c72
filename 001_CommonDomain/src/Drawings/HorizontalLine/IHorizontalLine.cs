/*
 * Marker interface for a horizontal line that adds nothing to its base.
 */
namespace Common.Domain.Drawings.HorizontalLine
{
    public interface IHorizontalLine : IMainThreadDrawing
    {
    }
}
