// Stand-in for the Android device and its .NET bindings: posts callbacks to a looper. The looper's
// queue is the task scheduler current where the handler is made (the UI thread's dispatcher for the
// main looper); a delayed callback runs there once its delay has passed, unless it was removed first.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Android.OS
{
    public class Handler : Java.Lang.Object
    {
        private readonly TaskScheduler _scheduler = TaskScheduler.Current;
        private readonly List<(Action Action, CancellationTokenSource Removed)> _posted = new();

        public Handler(Looper looper)
        {
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            var removed = new CancellationTokenSource();
            lock (_posted)
            {
                _posted.Add((action, removed));
            }

            Task.Delay(TimeSpan.FromMilliseconds(delayMillis), removed.Token).ContinueWith(_ =>
            {
                lock (_posted)
                {
                    _posted.Remove((action, removed));
                }

                action();
            }, removed.Token, TaskContinuationOptions.None, _scheduler);
            return true;
        }

        public void RemoveCallbacks(Action action)
        {
            lock (_posted)
            {
                foreach (var posted in _posted.FindAll(p => p.Action == action))
                {
                    posted.Removed.Cancel();
                    _posted.Remove(posted);
                }
            }
        }
    }
}
