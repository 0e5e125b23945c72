using System;
using Common.Domain.Drawings.Selection;

namespace Common.Domain.Drawings
{
    /// <summary>
    /// A drawing kept on the main thread, over its saved settings.
    /// </summary>
    public abstract class MainThreadDrawing : IMainThreadDrawing
    {
        protected MainThreadDrawing(DrawingMemento memento)
        {
            Memento = memento;
        }

        public string InstanceId => Memento.InstanceId;

        public DrawingMemento Memento { get; }

        public SelectedShape SelectedShape { get; private set; } = SelectedShape.Nothing;

        public event Action<IMainThreadDrawing> SettingsChanged;
        public event Action<IMainThreadDrawing> PointsUpdatedFromMainThread;
        public event Action<IMainThreadDrawing> PointsUpdatedFromUiThread;

        public void SetSelectedShapeFromMainThread(SelectedShape selectedShape)
        {
            SelectedShape = selectedShape;
        }
    }
}
