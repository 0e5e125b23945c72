// Stand-in for the Android device and its .NET bindings: a canvas keeps the paths drawn on it, as drawn. Nothing is drawn.
using System.Collections.Generic;

namespace Android.Graphics
{
    public partial class Canvas
    {
        public Canvas()
        {
        }

        public List<(Path Path, Paint Paint)> Paths { get; } = new List<(Path, Paint)>();

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
        {
        }

        public void DrawPath(Path path, Paint paint)
        {
            Paths.Add((path, paint));
        }
    }
}
