/*
 * Declares the store of chart drawings by symbol name: callers add a drawing by type, duplicate
 * one by its id, remove one, discard prototypes, or turn a prototype being placed into a saved
 * drawing by its id.
 */
using System;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Drawings
{
    public interface IMainThreadDrawingRepository
    {
        /// <summary>
        /// The saved drawings, then the prototype being placed, if any.
        /// </summary>
        IRepositoryItems<IMainThreadDrawing> Items { get; }

        void AddDrawing(String symbolName, DrawingType drawingType, Boolean addedFromChart);

        void DuplicateDrawing(String symbolName, String originalDrawingId);

        void CreateDrawingFromPrototype(String prototypeDrawingId);

        void Remove(IMainThreadDrawing drawing);

        void DeleteDrawingPrototypes();
    }
}
