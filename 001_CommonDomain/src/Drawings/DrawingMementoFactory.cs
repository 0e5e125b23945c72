/*
 * Creates a new drawing memento for a type, gives it a fresh id and sets its type. Retracement
 * mementos come from a separate factory, which is resolved lazily the first time a retracement is
 * requested.
 */
using System;
using Common.Domain.Drawings.FibonacciRetracement;
using Core.Container.Attributes;

namespace Common.Domain.Drawings
{
    [Export(InstanceKind.Singleton, typeof(IDrawingMementoFactory))]
    public sealed class DrawingMementoFactory : IDrawingMementoFactory
    {
        private readonly Lazy<IFibonacciRetracementMementoFactory> _fibonacciRetracementMementoFactory;

        public DrawingMementoFactory(Lazy<IFibonacciRetracementMementoFactory> fibonacciRetracementMementoFactory)
        {
            _fibonacciRetracementMementoFactory = fibonacciRetracementMementoFactory;
        }

        /// <summary>
        /// A Fibonacci retracement's memento comes with the levels its factory gives.
        /// </summary>
        public DrawingMemento Create(DrawingType drawingType)
        {
            var memento = drawingType == DrawingType.FibonacciRetracement
                ? _fibonacciRetracementMementoFactory.Value.Create()
                : new DrawingMemento();
            // Format N gives 32 hex digits without hyphens. A new id is set on the retracement
            // factory's memento too, replacing any id it already had.
            memento.InstanceId = Guid.NewGuid().ToString("N");
            memento.DrawingType = drawingType;
            return memento;
        }
    }
}
