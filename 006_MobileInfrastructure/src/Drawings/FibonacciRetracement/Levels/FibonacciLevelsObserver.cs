/*
 * Keeps ILastEditedFibonacciLevels in step with edits by listening to LevelsUpdated on every
 * Fibonacci retracement in the main-thread drawing repository. The constructor hooks the drawings
 * already present, then follows ItemsAdded and ItemsRemoved to hook new retracements and unhook
 * removed ones. OfType skips other drawing kinds. Dispose detaches both repository events before
 * unhooking the drawings still present.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Drawings.FibonacciRetracement.Levels
{
    [Export(InstanceKind.Singleton, typeof(IFibonacciLevelsObserver))]
    public class FibonacciLevelsObserver : IFibonacciLevelsObserver
    {
        private readonly IMainThreadDrawingRepository _drawingRepository;
        private readonly ILastEditedFibonacciLevels _lastEditedFibonacciLevels;

        public FibonacciLevelsObserver(
            IMainThreadDrawingRepository drawingRepository,
            ILastEditedFibonacciLevels lastEditedFibonacciLevels)
        {
            _drawingRepository = drawingRepository;
            _lastEditedFibonacciLevels = lastEditedFibonacciLevels;

            // Existing items must be hooked here because ItemsAdded reports only drawings added
            // after this point.
            Subscribe(_drawingRepository.Items);

            _drawingRepository.Items.ItemsAdded += Subscribe;
            _drawingRepository.Items.ItemsRemoved += Unsubscribe;
        }

        private void Unsubscribe(IEnumerable<IMainThreadDrawing> drawings)
        {
            foreach (IMainThreadFibonacciRetracement fibonacciRetracement in drawings.OfType<IMainThreadFibonacciRetracement>())
            {
                fibonacciRetracement.LevelsUpdated -= OnLevelsUpdated;
            }
        }

        private void Subscribe(IEnumerable<IMainThreadDrawing> drawings)
        {
            foreach (IMainThreadFibonacciRetracement fibonacciRetracement in drawings.OfType<IMainThreadFibonacciRetracement>())
            {
                fibonacciRetracement.LevelsUpdated += OnLevelsUpdated;
            }
        }

        private void OnLevelsUpdated(IMainThreadFibonacciRetracement fibonacciRetracement)
        {
            // The retracement that changed last wins. Its current levels become what
            // FibonacciRetracementMementoFactory copies into new retracement mementos.
            _lastEditedFibonacciLevels.SetLevels(fibonacciRetracement.Levels);
        }

        public void Dispose()
        {
            // The repository events are detached before the remaining drawings are unhooked, so no
            // further add or remove notifications reach this instance.
            _drawingRepository.Items.ItemsAdded -= Subscribe;
            _drawingRepository.Items.ItemsRemoved -= Unsubscribe;
            Unsubscribe(_drawingRepository.Items);
        }
    }
}
