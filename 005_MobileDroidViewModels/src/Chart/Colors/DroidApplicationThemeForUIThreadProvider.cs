/*
 * Keeps a Light or Dark theme, readable on the UI thread, in step with the chart's
 * InvertMainChartBackgroundColor option. The constructor queues setup on the main thread, which
 * subscribes to option updates and reads the flag once. Each read posts the theme assignment to
 * the UI thread, and the setter raises Changed only when the value differs. Dispose queues
 * unsubscription and cancels the token shared by every dispatch.
 */
using System;
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.TestInstrumentation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Chart.Colors;
using Common.Domain.Application.Themes;
using Mobile.ViewModels.Chart.Settings;
using DisplayOptions = Mobile.ViewModels.Chart.ChartOption;

namespace Mobile.Droid.ViewModels.Chart.Colors
{
    public class DroidApplicationThemeForUIThreadProvider : MemoryTrackingObject, IApplicationThemeForUIThreadProvider, IDisposable
    {
        private readonly CancellationToken _cancellationToken;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly Lazy<IChartSettingsPersistenceService> _chartSettingsPersistenceService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        private Theme _theme;
        public event Action Changed;

        public DroidApplicationThemeForUIThreadProvider(Lazy<IChartSettingsPersistenceService> chartSettingsPersistenceService,
            IMainThreadDispatcher mainThreadDispatcher, ICancellationTokenSourceFactory cancellationTokenFactory,
            IUIThreadDispatcher uiThreadDispatcher)
        {
            _chartSettingsPersistenceService = chartSettingsPersistenceService;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
            // This one token goes to every dispatch except the unsubscription, and Dispose cancels
            // it.
            _cancellationTokenSource = cancellationTokenFactory.Create();
            _cancellationToken = _cancellationTokenSource.Token;

            ThreadAssert.IsUI();

            // The Lazy service is first resolved inside InitializeInMainThread, so it is never
            // touched on the UI thread here.
            _mainThreadDispatcher.ExecuteAsync(InitializeInMainThread, cancellationToken: _cancellationToken);
        }

        // Current version of theme will be available only in the UI thread.
        public Theme Theme
        {
            get => _theme;
            private set
            {
                ThreadAssert.IsUI();

                // Option updates that leave the flag unchanged therefore raise no Changed event.
                if (_theme == value)
                    return;

                _theme = value;
                Changed.Raise();
            }
        }

        private void InitializeInMainThread()
        {
            _chartSettingsPersistenceService.Value.OptionsUpdated += ScheduleUpdateTheme;
            PrepareToUpdateThemeInUiThread();
        }

        private void ScheduleUpdateTheme()
        {
            // Hops to the main thread, since PrepareToUpdateThemeInUiThread asserts it runs there.
            _mainThreadDispatcher.ExecuteAsync(PrepareToUpdateThemeInUiThread, cancellationToken: _cancellationToken);
        }

        private void PrepareToUpdateThemeInUiThread()
        {
            ThreadAssert.IsMain();
            // The flag is read on the main thread and captured, so the UI lambda never touches the
            // service; for example, an Options value that includes the flag gives Dark, otherwise
            // Light.
            var isOptionEnabled = ((_chartSettingsPersistenceService.Value.Options &
                 DisplayOptions.InvertMainChartBackgroundColor) == DisplayOptions.InvertMainChartBackgroundColor);
            _uiThreadDispatcher.ExecuteAsync(
                () => { Theme = isOptionEnabled ? Theme.Dark : Theme.Light; }, 
                cancellationToken: _cancellationToken);
        }

        private void UnsubscribeInMainThread()
        {
            _chartSettingsPersistenceService.Value.OptionsUpdated -= ScheduleUpdateTheme;
        }

        public void Dispose()
        {
            ThreadAssert.IsUI();

            // Queued without the token, because the token is cancelled on the next lines.
            _mainThreadDispatcher.ExecuteAsync(UnsubscribeInMainThread);
            if (!_cancellationTokenSource.IsCancellationRequested)
                _cancellationTokenSource.CancelAndDispose();
        }
    }
}
