// Stand-in for the Android device and its .NET bindings: a progress bar that the user drags.
using System;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    /// <summary>
    /// A change of progress raises ProgressChanged; the device's side drags it with
    /// <see cref="Drag"/>, which marks the change as the user's.
    /// </summary>
    public class SeekBar : ProgressBar
    {
        private bool _isDragged;

        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public override int Progress
        {
            get => base.Progress;
            set
            {
                var before = base.Progress;
                base.Progress = value;
                if (base.Progress != before)
                {
                    ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(base.Progress, _isDragged));
                }
            }
        }

        /// <summary>
        /// The user drags the thumb to the given progress.
        /// </summary>
        public void Drag(int progress)
        {
            _isDragged = true;
            Progress = progress;
            _isDragged = false;
        }

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(int progress, bool fromUser)
            {
                Progress = progress;
                FromUser = fromUser;
            }

            public bool FromUser { get; }

            public int Progress { get; }
        }
    }
}
