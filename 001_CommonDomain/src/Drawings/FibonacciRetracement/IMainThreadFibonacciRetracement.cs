using System;
using Common.Domain.Drawings.FibonacciRetracement.Levels;

namespace Common.Domain.Drawings.FibonacciRetracement
{
    public interface IMainThreadFibonacciRetracement : IMainThreadDrawing
    {
        IFibonacciLevel[] Levels { get; }

        void SetLevels(IFibonacciLevel[] levels);

        /// <summary>
        /// Raised after the retracement was given new levels.
        /// </summary>
        event Action<IMainThreadFibonacciRetracement> LevelsUpdated;
    }
}
