namespace Common.Domain.Drawings.Rectangle
{
    public interface IMainThreadRectangle : IMainThreadDrawing
    {
    }
}
