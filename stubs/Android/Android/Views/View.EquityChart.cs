// Stand-in for the Android device and its .NET bindings: a view draws on the canvas it is given and hears of its size changes. Nothing is drawn.
namespace Android.Views
{
    public partial class View
    {
        public void Draw(Android.Graphics.Canvas canvas)
        {
            OnDraw(canvas);
        }

        public void Invalidate()
        {
        }

        protected virtual void OnDraw(Android.Graphics.Canvas canvas)
        {
        }

        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
        }
    }
}
