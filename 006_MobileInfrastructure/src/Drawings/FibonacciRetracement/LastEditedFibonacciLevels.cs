/*
 * Holds the Fibonacci levels from the latest edit, and falls back to levels built from a stored
 * collection memento until SetLevels has been called.
 */
using System;
using System.Linq;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Drawings.FibonacciRetracement
{
    [Export(InstanceKind.Singleton, typeof(ILastEditedFibonacciLevels))]
    public class LastEditedFibonacciLevels : ILastEditedFibonacciLevels
    {
        private readonly Lazy<FibonacciLevelCollectionMemento> _memento;
        private IFibonacciLevel[] _levels;

        public LastEditedFibonacciLevels(Lazy<FibonacciLevelCollectionMemento> memento)
        {
            _memento = memento;
        }

        public IFibonacciLevel[] Levels
        {
            get
            {
                // Before any SetLevels call, the fallback is rebuilt on every read, so each read
                // returns a new array of new FibonacciLevel objects. After SetLevels, the same
                // stored array is returned each time.
                return _levels ?? _memento.Value.Levels
                    .Select<FibonacciLevelMemento, IFibonacciLevel>(levelMemento => new FibonacciLevel(levelMemento))
                    .ToArray();
            }
            private set => _levels = value;
        }

        public void SetLevels(IFibonacciLevel[] levels)
        {
            // ToArray stores a copy of the passed array, so later changes to the caller's array do
            // not reach the stored levels.
            Levels = levels.ToArray();
        }
    }
}
