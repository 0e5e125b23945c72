// Stand-in for the Android device and its .NET bindings: a geometric path, kept as its points. Nothing is drawn.
using System.Collections.Generic;
using System.Drawing;

namespace Android.Graphics
{
    public class Path : Java.Lang.Object
    {
        public List<PointF> Points { get; } = new List<PointF>();

        public void MoveTo(float x, float y)
        {
            Points.Clear();
            Points.Add(new PointF(x, y));
        }

        public void LineTo(float x, float y)
        {
            Points.Add(new PointF(x, y));
        }

        public void Close()
        {
        }
    }
}
