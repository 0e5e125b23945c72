// Stand-in for the Android device and its .NET bindings: a view's size, place, look and touches.
// Nothing is drawn.
using System;
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
    /// <summary>
    /// Measure and Layout run as on the device, through OnMeasure and OnLayout; a view measures as
    /// large as its parent allows unless it overrides OnMeasure. The device's side touches a view
    /// through <see cref="DispatchTouchEvent"/>.
    /// </summary>
    public partial class View
    {
        /// <summary>
        /// Wraps a view that Java made; it has no context.
        /// </summary>
        protected View(IntPtr javaReference, JniHandleOwnership transfer)
        {
            Id = NoId;
        }

        public event EventHandler<LayoutChangeEventArgs> LayoutChange;

        public event EventHandler<TouchEventArgs> Touch;

        #region Properties

        /// <summary>
        /// From 0 (transparent) to 1 (opaque).
        /// </summary>
        public float Alpha { get; set; } = 1;

        /// <summary>
        /// The stand-in's record of the colour last set as the background, as ARGB.
        /// </summary>
        public int BackgroundColor { get; private set; }

        public int Bottom { get; private set; }

        public bool Clickable { get; set; }

        public bool Focusable { get; set; }

        public int Height => Bottom - Top;

        public LayoutDirection LayoutDirection { get; set; }

        public int Left { get; private set; }

        public int MeasuredHeight { get; private set; }

        public int MeasuredWidth { get; private set; }

        /// <summary>
        /// The stand-in's views have no padding.
        /// </summary>
        public int PaddingBottom => 0;

        public int PaddingLeft => 0;

        public int PaddingRight => 0;

        public int PaddingTop => 0;

        public int Right { get; private set; }

        public int Top { get; private set; }

        public TouchDelegate TouchDelegate { get; set; }

        public int Width => Right - Left;

        #endregion

        #region Public Methods

        public ViewPropertyAnimator Animate()
        {
            return new ViewPropertyAnimator(this);
        }

        /// <summary>
        /// Hands the event to the Touch handlers; true when one of them handled it.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (_onTouchListener != null && _onTouchListener.OnTouch(this, e))
            {
                return true;
            }

            if (Touch == null)
            {
                return false;
            }

            var args = new TouchEventArgs(true, e);
            Touch(this, args);
            return args.Handled;
        }

        /// <summary>
        /// The view's bounds in its parent's coordinates.
        /// </summary>
        public void GetHitRect(Rect outRect)
        {
            outRect.Left = Left;
            outRect.Top = Top;
            outRect.Right = Right;
            outRect.Bottom = Bottom;
        }

        /// <summary>
        /// The view's top-left corner on the screen: its place added up through its parents.
        /// </summary>
        public void GetLocationOnScreen(int[] location)
        {
            location[0] = 0;
            location[1] = 0;
            for (var view = this; view != null; view = view.Parent as View)
            {
                location[0] += view.Left;
                location[1] += view.Top;
            }
        }

        /// <summary>
        /// Places the view; LayoutChange is raised when its bounds changed.
        /// </summary>
        public void Layout(int l, int t, int r, int b)
        {
            var changed = l != Left || t != Top || r != Right || b != Bottom;
            var (oldLeft, oldTop, oldRight, oldBottom) = (Left, Top, Right, Bottom);
            (Left, Top, Right, Bottom) = (l, t, r, b);
            if (r - l != oldRight - oldLeft || b - t != oldBottom - oldTop)
            {
                OnSizeChanged(r - l, b - t, oldRight - oldLeft, oldBottom - oldTop);
            }

            OnLayout(changed, l, t, r, b);
            if (changed)
            {
                LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b, oldLeft, oldTop, oldRight, oldBottom));
            }
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        public virtual void SetBackgroundColor(Color color)
        {
            BackgroundColor = color.ToArgb();
        }

        public virtual void SetBackgroundResource(int resid)
        {
        }

        #endregion

        #region Protected Methods

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        /// <summary>
        /// As large as the specs allow; 0 where a size is unspecified.
        /// </summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            SetMeasuredDimension(DefaultSizeOf(widthMeasureSpec), DefaultSizeOf(heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        #endregion

        private static int DefaultSizeOf(int measureSpec)
        {
            return MeasureSpec.GetMode(measureSpec) == MeasureSpecMode.Unspecified ? 0 : MeasureSpec.GetSize(measureSpec);
        }

        /// <summary>
        /// A size limit that a parent hands to its child: the mode in the top two bits, the size in
        /// the rest.
        /// </summary>
        public static class MeasureSpec
        {
            private const int ModeMask = unchecked((int)0xC0000000);

            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & ModeMask);

            public static int GetSize(int measureSpec) => measureSpec & ~ModeMask;

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & ~ModeMask) | (int)mode;
        }

        public class LayoutChangeEventArgs : EventArgs
        {
            public LayoutChangeEventArgs(int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
            {
                (Left, Top, Right, Bottom, OldLeft, OldTop, OldRight, OldBottom) = (left, top, right, bottom, oldLeft, oldTop, oldRight, oldBottom);
            }

            public int Left { get; }

            public int Top { get; }

            public int Right { get; }

            public int Bottom { get; }

            public int OldLeft { get; }

            public int OldTop { get; }

            public int OldRight { get; }

            public int OldBottom { get; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public MotionEvent Event { get; }

            public bool Handled { get; set; }
        }
    }
}
