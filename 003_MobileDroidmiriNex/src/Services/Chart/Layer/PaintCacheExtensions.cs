using System.Collections.Generic;
using Android.Graphics;
using Mobile.Droid.miriNex.Services.Cache;

namespace Mobile.Droid.miriNex.Services.Chart.Layer
{
    /// <summary>
    /// The stroke paints of the chart's layers, made once for each colour, width, dash length and
    /// smoothing and shared; callers must not change them.
    /// </summary>
    public static class PaintCacheExtensions
    {
        private static readonly Dictionary<(Color, float, int, bool), Paint> _strokePaints = new Dictionary<(Color, float, int, bool), Paint>();

        /// <summary>
        /// Dashed, with dashes and gaps of the dash length, when that is above 0.
        /// </summary>
        public static Paint GetImmutableStrokePaint(this PaintCache paintCache, Color color, float width, int dashLength, bool antiAlias)
        {
            var key = (color, width, dashLength, antiAlias);
            if (!_strokePaints.TryGetValue(key, out var paint))
            {
                paint = new Paint { AntiAlias = antiAlias, Color = color, StrokeWidth = width };
                paint.SetStyle(Paint.Style.Stroke);
                if (dashLength > 0)
                {
                    paint.SetPathEffect(new DashPathEffect(new float[] { dashLength, dashLength }, 0));
                }

                _strokePaints[key] = paint;
            }

            return paint;
        }
    }
}
