// Stand-in for the chart renderer: the renderers' canvas over an Android canvas and its cache of text bounds. Nothing is drawn.
using System.Collections.Generic;
using Android.Graphics;
using Mobile.Views.Canvas;

namespace Mobile.Droid.miriNex.CanvasImplementation
{
    public sealed class AndroidPixelCanvas : IPixelCanvas
    {
        public AndroidPixelCanvas(Canvas canvas, Dictionary<StringPaintKeyKey, Rect> maxTextBoundsCache)
        {
        }
    }
}
