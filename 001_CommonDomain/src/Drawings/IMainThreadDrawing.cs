using System;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Drawings.Selection;
using Core.Framework.Extension.System;
using Common.Domain.Chart;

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

        Color Color { get; }

        SelectedShape SelectedShape { get; }

        event Action<IMainThreadDrawing> SettingsChanged;
        event Action<IMainThreadDrawing> PointsUpdatedFromMainThread;
        event Action<IMainThreadDrawing> PointsUpdatedFromUiThread;
        event Action<IMainThreadDrawing> SelectedShapeChangedFromMainThread;
        event Action<IMainThreadDrawing> SelectedShapeUpdatedFromUiThread;

        void SetColor(Color color);

        void SetMagnetType(MagnetType magnetType);

        void SetSelectedShapeFromMainThread(SelectedShape selectedShape);

        /// <summary>
        /// Moves the drawing's points; raises PointsUpdatedFromMainThread, on which the repository
        /// saves it.
        /// </summary>
        void SetPointsFromMainThread(Point startPoint, Point endPoint);
    }
}
