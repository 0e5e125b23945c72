// Stand-in for the Android device and its .NET bindings: something drawable. Nothing is drawn; a
// drawable read from the resources keeps its resource id.
namespace Android.Graphics.Drawables
{
    public partial class Drawable : Java.Lang.Object
    {
        protected Drawable()
        {
        }

        internal Drawable(int resourceId)
        {
            ResourceId = resourceId;
        }

        public int ResourceId { get; }

        public virtual int IntrinsicWidth => -1;

        public virtual int IntrinsicHeight => -1;

        public void SetBounds(int left, int top, int right, int bottom)
        {
        }

        public virtual void Draw(Canvas canvas)
        {
        }
    }
}
