/*
 * Marker interface for a vertical line that adds nothing to its base.
 */
namespace Common.Domain.Drawings.VerticalLine
{
    public interface IVerticalLine : IMainThreadDrawing
    {
    }
}
