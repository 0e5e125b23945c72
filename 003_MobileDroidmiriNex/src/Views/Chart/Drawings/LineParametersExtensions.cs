/*
 * Turns a LineParameters value into a stroke Paint by fetching it from the shared PaintCache,
 * keyed by color, pixel width, line type and the anti-alias flag.
 */
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Services.Chart.Layer;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
    public static class LineParametersExtensions
    {
        public static Paint CreateLinePaint(this LineParameters lineParameters, bool needAntiAlias)
        {
            return PaintCache.Instance.GetImmutableStrokePaint(lineParameters.Color, lineParameters.WidthInPixels, lineParameters.LineType, needAntiAlias);
        }
    }
}
