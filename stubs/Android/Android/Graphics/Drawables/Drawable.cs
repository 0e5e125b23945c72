// Stand-in for the Android device and its .NET bindings: something drawable. Nothing is drawn.
using System.Drawing;

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object
    {
        /// <summary>
        /// The drawable's own width, or -1 when it has none (a plain colour).
        /// </summary>
        public virtual int IntrinsicWidth => -1;

        public virtual int IntrinsicHeight => -1;

        internal Rectangle Bounds { get; private set; }

        public void SetBounds(int left, int top, int right, int bottom)
        {
            Bounds = Rectangle.FromLTRB(left, top, right, bottom);
        }

        public abstract void Draw(Canvas canvas);
    }
}
