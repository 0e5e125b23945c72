using Common.Domain.Chart;

namespace Common.Domain.Drawings.Rectangle
{
    /// <summary>
    /// A rectangle spanned by two opposite corners.
    /// </summary>
    public interface IMainThreadRectangle : IMainThreadDrawing
    {
        Point StartPoint { get; }
        Point EndPoint { get; }
    }
}
