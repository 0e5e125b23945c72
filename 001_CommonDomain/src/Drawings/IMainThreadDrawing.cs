using System;
using Common.Domain.Drawings.Selection;

namespace Common.Domain.Drawings
{
    /// <summary>
    /// A drawing as the main thread sees it.
    /// </summary>
    public interface IMainThreadDrawing
    {
        string InstanceId { get; }

        /// <summary>
        /// The drawing's settings, as they are saved.
        /// </summary>
        DrawingMemento Memento { get; }

        event Action<IMainThreadDrawing> SettingsChanged;
        event Action<IMainThreadDrawing> PointsUpdatedFromMainThread;
        event Action<IMainThreadDrawing> PointsUpdatedFromUiThread;

        void SetSelectedShapeFromMainThread(SelectedShape selectedShape);
    }
}
