namespace Common.Domain.Drawings
{
    /// <summary>
    /// A preview of a drawing that the trader is still placing; it is not saved.
    /// </summary>
    public interface IMainThreadDrawingPrototype : IMainThreadDrawing
    {
    }
}
