namespace Common.Domain.Drawings
{
    public interface ICopyDrawingSettingsService
    {
        /// <summary>
        /// A copy of the drawing's settings under a new id.
        /// </summary>
        DrawingMemento CopySettings(IMainThreadDrawing drawing);

        /// <summary>
        /// A copy of the drawing's settings and points under a new id.
        /// </summary>
        DrawingMemento CopySettingsAndPoints(IMainThreadDrawing drawing);
    }
}
