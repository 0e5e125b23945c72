using System.Collections.Generic;
using Android.Graphics;
using PointF = Core.Framework.Extension.Chart.PointF;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class CanvasExtensions
    {
        /// <summary>
        /// Fills the band between two lines of equal length, shaded from <paramref name="startColor"/>
        /// at its top to <paramref name="endColor"/> at its bottom.
        /// </summary>
        public static void DrawGradient(this Canvas canvas, IReadOnlyList<PointF> lowerPoints, IReadOnlyList<PointF> upperPoints, Color startColor, Color endColor)
        {
            if (upperPoints.Count == 0)
            {
                return;
            }

            // Along the upper line, then back along the lower one.
            var path = ToPath(upperPoints);
            for (var i = lowerPoints.Count - 1; i >= 0; i--)
            {
                path.LineTo(lowerPoints[i].X, lowerPoints[i].Y);
            }

            path.Close();
            var paint = new Paint { AntiAlias = true };
            paint.SetShader(new LinearGradient(0, 0, 0, canvas.Height, startColor, endColor, Shader.TileMode.Clamp));
            canvas.DrawPath(path, paint);
        }

        /// <summary>
        /// Draws a line through the points.
        /// </summary>
        public static void DrawStroke(this Canvas canvas, IReadOnlyList<PointF> points, Color color)
        {
            if (points.Count == 0)
            {
                return;
            }

            var paint = new Paint { AntiAlias = true, Color = color };
            paint.SetStyle(Paint.Style.Stroke);
            canvas.DrawPath(ToPath(points), paint);
        }

        private static Path ToPath(IReadOnlyList<PointF> points)
        {
            var path = new Path();
            path.MoveTo(points[0].X, points[0].Y);
            for (var i = 1; i < points.Count; i++)
            {
                path.LineTo(points[i].X, points[i].Y);
            }

            return path;
        }
    }
}
