using System;
using Core.Container.Attributes;

namespace Common.Domain.Drawings
{
    [Export(InstanceKind.Singleton, typeof(IDrawingMementoFactory))]
    public sealed class DrawingMementoFactory : IDrawingMementoFactory
    {
        public DrawingMemento Create(DrawingType drawingType)
        {
            return new DrawingMemento { InstanceId = Guid.NewGuid().ToString("N"), DrawingType = drawingType };
        }
    }
}
