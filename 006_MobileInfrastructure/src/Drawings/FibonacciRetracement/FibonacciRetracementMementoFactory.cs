/*
 * Builds a new Fibonacci retracement memento whose levels are copied from the most recently edited
 * levels, so a new drawing starts with the percentages and visibility last set by the user. The
 * level source is reached through a Lazy, so it is resolved only on the first Create call. Each
 * call is timed by the startup performance service.
 */
using System;
using System.Linq;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Mobile.Infrastructure.Drawings.FibonacciRetracement
{
    [Export(InstanceKind.Singleton, typeof(IFibonacciRetracementMementoFactory))]
    public class FibonacciRetracementMementoFactory : IFibonacciRetracementMementoFactory
    {
        private readonly Lazy<ILastEditedFibonacciLevels> _lastEditedFibonacciLevels;

        public FibonacciRetracementMementoFactory(Lazy<ILastEditedFibonacciLevels> lastEditedFibonacciLevels)
        {
            _lastEditedFibonacciLevels = lastEditedFibonacciLevels;
        }

        /// <summary>
        /// Each level becomes a new FibonacciLevelMemento that carries only Percentage and
        /// IsDisplayed. An empty level list yields an empty array.
        /// </summary>
        public FibonacciRetracementMemento Create()
        {
            using (StartupPerformanceService.Instance.Measure($"Create {nameof(FibonacciRetracementMemento)}"))
            {
                return new FibonacciRetracementMemento
                {
                    Levels = _lastEditedFibonacciLevels.Value.Levels
                        .Select(level => new FibonacciLevelMemento
                        {
                            Percentage = level.Percentage,
                            IsDisplayed = level.IsDisplayed
                        })
                        .ToArray()
                };
            }
        }
    }
}
