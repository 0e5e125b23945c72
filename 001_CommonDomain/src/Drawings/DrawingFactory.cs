/*
 * Turns a drawing memento into the main-thread drawing class for its type, and builds prototype
 * drawings for a symbol. Create picks the class from the memento's DrawingType alone and passes
 * that same memento object to it, so the caller and the new drawing share one memento.
 * CreatePrototype asks the memento factory for a new memento, which arrives with a fresh id and
 * the defaults for its type. It then sets the symbol and wraps the memento in a prototype rather
 * than in a typed drawing.
 */
using System;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.Ellipse;
using Common.Domain.Drawings.EquidistantChannel;
using Common.Domain.Drawings.FibonacciArc;
using Common.Domain.Drawings.FibonacciExpansion;
using Common.Domain.Drawings.FibonacciFan;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciTimezones;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Pitchfork;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Text;
using Common.Domain.Drawings.Triangle;
using Common.Domain.Drawings.VerticalLine;
using Core.Container.Attributes;

namespace Common.Domain.Drawings
{
    /// <summary>
    /// Makes the drawing of a memento's type. A duplicate is made like any other drawing.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDrawingFactory))]
    public sealed class DrawingFactory : IDrawingFactory
    {
        private readonly IDrawingMementoFactory _drawingMementoFactory;

        public DrawingFactory(IDrawingMementoFactory drawingMementoFactory)
        {
            _drawingMementoFactory = drawingMementoFactory;
        }

        public IMainThreadDrawing Create(DrawingMemento drawingMemento, string originalDrawingId)
        {
            // Each type maps to exactly one class. A type with no case here, such as a newly added
            // enum value, throws ArgumentOutOfRangeException carrying the unmatched type, so
            // adding a drawing type means adding its case.
            return drawingMemento.DrawingType switch
            {
                DrawingType.VerticalLine => new MainThreadVerticalLine(drawingMemento),
                DrawingType.HorizontalLine => new MainThreadHorizontalLine(drawingMemento),
                DrawingType.Beam => new MainThreadBeam(drawingMemento),
                DrawingType.Triangle => new MainThreadTriangle(drawingMemento),
                DrawingType.Text => new MainThreadText(drawingMemento),
                DrawingType.Ellipse => new MainThreadEllipse(drawingMemento),
                DrawingType.Rectangle => new MainThreadRectangle(drawingMemento),
                DrawingType.Pitchfork => new MainThreadPitchfork(drawingMemento),
                DrawingType.FibonacciRetracement => new MainThreadFibonacciRetracement(drawingMemento),
                DrawingType.FibonacciExpansion => new MainThreadFibonacciExpansion(drawingMemento),
                DrawingType.EquidistantPriceChannel => new MainThreadEquidistantPriceChannel(drawingMemento),
                DrawingType.FibonacciArc => new MainThreadFibonacciArc(drawingMemento),
                DrawingType.FibonacciTimezones => new MainThreadFibonacciTimezones(drawingMemento),
                DrawingType.FibonacciFan => new MainThreadFibonacciFan(drawingMemento),
                _ => throw new ArgumentOutOfRangeException(nameof(drawingMemento), drawingMemento.DrawingType, null)
            };
        }

        public IMainThreadDrawing CreatePrototype(string symbolName, DrawingType drawingType)
        {
            // The type decides the defaults; for FibonacciRetracement the memento comes with the
            // retracement factory's levels.
            var memento = _drawingMementoFactory.Create(drawingType);
            memento.SymbolName = symbolName;
            return new MainThreadDrawingPrototype(memento);
        }
    }
}
