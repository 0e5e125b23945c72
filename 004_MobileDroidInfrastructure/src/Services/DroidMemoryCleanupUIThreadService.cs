/*
 * Runs garbage collection in response to memory cleanup events raised on the Android UI thread.
 * The constructor subscribes to the mild and full cleanup events. Each handler checks that it is
 * on the UI thread and starts the matching work on the thread pool, so the waiting and collecting
 * happen off the UI thread. A mild cleanup waits seven seconds and then collects once, while a
 * full cleanup collects and waits for finalizers three times in a row. Dispose removes both
 * subscriptions.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Infrastructure.Services;
using Mobile.ViewModels.Services;

namespace Mobile.Droid.Infrastructure.Services
{
    public class DroidMemoryCleanupUIThreadService : IDroidMemoryCleanupUIThreadService
    {
        public const int GarbageCollectionsCountForFullCleanup = 3;
        /// <summary>
        /// Milliseconds passed to the delay service before the single mild collection.
        /// </summary>
        public const int DelayBeforeGarbageCollectionForMildMemoryCleanup = 7000;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DroidMemoryCleanupUIThreadService");

        private readonly IDelayService _delayService;
        private readonly IGarbageCollectionService _garbageCollectionService;
        private readonly ITaskFactory _taskFactory;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;
        private readonly IDroidMemoryUIThreadEventsSource _uiThreadEventsSource;

        public DroidMemoryCleanupUIThreadService(
            IDroidMemoryUIThreadEventsSource uiThreadEventsSource,
            IGarbageCollectionService garbageCollectionService,
            IDelayService delayService,
            ITaskFactory taskFactory,
            ITaskSchedulersProvider taskSchedulersProvider)
        {
            _uiThreadEventsSource = uiThreadEventsSource;
            _garbageCollectionService = garbageCollectionService;
            _delayService = delayService;
            _taskFactory = taskFactory;
            _taskSchedulersProvider = taskSchedulersProvider;

            _uiThreadEventsSource.MildMemoryCleanupRequired += OnMildMemoryCleanupRequired;
            _uiThreadEventsSource.FullMemoryCleanupRequired += OnFullMemoryCleanupRequired;
        }

        private void OnMildMemoryCleanupRequired()
        {
            ThreadAssert.IsUI();

            _taskFactory.StartNew(MildMemoryCleanup, _taskSchedulersProvider.ThreadPool);
        }

        private void OnFullMemoryCleanupRequired()
        {
            ThreadAssert.IsUI();

            _taskFactory.StartNew(FullMemoryCleanup, _taskSchedulersProvider.ThreadPool);
        }

        /// <summary>
        /// StartNew receives this as an Action, so the task it returns completes at the first
        /// await, and the collection runs later when the delay completes.
        /// </summary>
        private async void MildMemoryCleanup()
        {
            _logger.Info("Memory cleanup required mild");
            await _delayService.Delay(DelayBeforeGarbageCollectionForMildMemoryCleanup, PublicCancellationToken.None);
            _logger.Info("Delay cleanup required mild");
            _garbageCollectionService.CollectGarbage();
        }

        private void FullMemoryCleanup()
        {
            _logger.Info("Memory full cleanup start");
            // Objects whose finalizers run after one pass can only be reclaimed by a later
            // collection, so each pass waits for finalizers and the next pass frees what they
            // released.
            for (var i = 0; i < GarbageCollectionsCountForFullCleanup; i++)
            {
                _garbageCollectionService.CollectGarbage();
                _garbageCollectionService.WaitForPendingFinalizers();
            }

            _logger.Info("Memory full cleanup end");
        }

        public void Dispose()
        {
            _uiThreadEventsSource.MildMemoryCleanupRequired -= OnMildMemoryCleanupRequired;
            _uiThreadEventsSource.FullMemoryCleanupRequired -= OnFullMemoryCleanupRequired;
        }
    }
}
