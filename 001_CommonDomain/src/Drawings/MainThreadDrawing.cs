using System;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Drawings.Selection;
using Core.Framework.Extension.System;
using Common.Domain.Chart;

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

        public Color Color => Memento.Color;

        public SelectedShape SelectedShape { get; private set; } = SelectedShape.Nothing;

        public event Action<IMainThreadDrawing> SettingsChanged;
        public event Action<IMainThreadDrawing> PointsUpdatedFromMainThread;
        public event Action<IMainThreadDrawing> PointsUpdatedFromUiThread;
        public event Action<IMainThreadDrawing> SelectedShapeChangedFromMainThread;
        public event Action<IMainThreadDrawing> SelectedShapeUpdatedFromUiThread;

        /// <summary>
        /// Recolours the drawing; the repository saves it on the settings change.
        /// </summary>
        public void SetColor(Color color)
        {
            Memento.Color = color;
            RaiseSettingsChanged();
        }

        /// <summary>
        /// Sets how the drawing's points snap to prices; the repository saves it.
        /// </summary>
        public void SetMagnetType(MagnetType magnetType)
        {
            Memento.MagnetType = magnetType;
            RaiseSettingsChanged();
        }

        protected void RaiseSettingsChanged()
        {
            SettingsChanged?.Invoke(this);
        }

        public void SetSelectedShapeFromMainThread(SelectedShape selectedShape)
        {
            SelectedShape = selectedShape;
            SelectedShapeChangedFromMainThread?.Invoke(this);
        }

        public void SetPointsFromMainThread(Point startPoint, Point endPoint)
        {
            Memento.StartPoint = startPoint;
            Memento.EndPoint = endPoint;
            PointsUpdatedFromMainThread?.Invoke(this);
        }
    }
}
